CREATE TABLE Properties (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    PropertyName NVARCHAR(50) NOT NULL,
    PropertyValue NVARCHAR(100) NOT NULL
)
GO
CREATE PROCEDURE Usp_InsertProperty
    @PropertyName NVARCHAR(50),
    @PropertyValue NVARCHAR(100)
AS
    INSERT INTO Properties (PropertyName, PropertyValue) VALUES (@PropertyName, @PropertyValue)
GO
CREATE PROCEDURE Usp_Update
    @Id INT,
    @PropertyName NVARCHAR(50),
    @PropertyValue NVARCHAR(100)
AS
    UPDATE Properties SET PropertyName = @PropertyName, PropertyValue = @PropertyValue WHERE Id = @Id
GO
CREATE PROCEDURE Usp_getData
AS
    SELECT Id, PropertyName, PropertyValue FROM Properties ORDER BY Id
GO
CREATE PROCEDURE Usp_getDataById
    @Id INT
AS
    SELECT Id, PropertyName, PropertyValue FROM Properties WHERE Id = @Id
GO
CREATE PROCEDURE Usp_Delete
    @Id INT
AS
    DELETE FROM Properties WHERE Id = @Id
GO
