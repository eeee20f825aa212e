CREATE TABLE Objects (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    ObjectName NVARCHAR(50) NOT NULL
)
GO
CREATE PROCEDURE Usp_Insert
    @ObjectName NVARCHAR(50)
AS
    INSERT INTO Objects (ObjectName) VALUES (@ObjectName)
GO
CREATE PROCEDURE Usp_Update
    @Id INT,
    @ObjectName NVARCHAR(50)
AS
    UPDATE Objects SET ObjectName = @ObjectName WHERE Id = @Id
GO
CREATE PROCEDURE Usp_getData
AS
    SELECT Id, ObjectName FROM Objects ORDER BY Id
GO
CREATE PROCEDURE Usp_getDataById
    @Id INT
AS
    SELECT Id, ObjectName FROM Objects WHERE Id = @Id
GO
CREATE PROCEDURE Usp_Delete
    @Id INT
AS
    DELETE FROM Objects WHERE Id = @Id
GO
