CREATE TABLE AccountTypes (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    AccountType NVARCHAR(50) NOT NULL
)
GO
CREATE PROCEDURE Usp_InsertAccount
    @AccountType NVARCHAR(50)
AS
    INSERT INTO AccountTypes (AccountType) VALUES (@AccountType)
GO
CREATE PROCEDURE Usp_update
    @Id INT,
    @AccountType NVARCHAR(50)
AS
    UPDATE AccountTypes SET AccountType = @AccountType WHERE Id = @Id
GO
CREATE PROCEDURE Usp_getData
AS
    SELECT Id, AccountType FROM AccountTypes ORDER BY Id
GO
CREATE PROCEDURE Usp_getDataById
    @Id INT
AS
    SELECT Id, AccountType FROM AccountTypes WHERE Id = @Id
GO
CREATE PROCEDURE Usp_Delete
    @Id INT
AS
    DELETE FROM AccountTypes WHERE Id = @Id
GO
