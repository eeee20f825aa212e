CREATE TABLE UserTypes (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    UserName NVARCHAR(50) NOT NULL
)
GO
CREATE PROCEDURE Usp_Insert
    @UserName NVARCHAR(50)
AS
    INSERT INTO UserTypes (UserName) VALUES (@UserName)
GO
CREATE PROCEDURE Usp_Update
    @Id INT,
    @UserName NVARCHAR(50)
AS
    UPDATE UserTypes SET UserName = @UserName WHERE Id = @Id
GO
CREATE PROCEDURE Usp_getData
AS
    SELECT Id, UserName FROM UserTypes ORDER BY Id
GO
CREATE PROCEDURE Usp_getDataById
    @Id INT
AS
    SELECT Id, UserName FROM UserTypes WHERE Id = @Id
GO
CREATE PROCEDURE Usp_Delete
    @Id INT
AS
    DELETE FROM UserTypes WHERE Id = @Id
GO
