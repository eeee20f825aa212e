CREATE TABLE Accounting (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    Fromdate DATETIME NOT NULL,
    ToDate DATETIME NOT NULL,
    Active BIT NOT NULL
)
GO
CREATE PROCEDURE Usp_Insert
    @Fromdate DATETIME,
    @ToDate DATETIME,
    @Active BIT
AS
    INSERT INTO Accounting (Fromdate, ToDate, Active) VALUES (@Fromdate, @ToDate, @Active)
GO
CREATE PROCEDURE Usp_Update
    @Id INT,
    @Fromdate DATETIME,
    @ToDate DATETIME,
    @Active BIT
AS
    UPDATE Accounting SET Fromdate = @Fromdate, ToDate = @ToDate, Active = @Active WHERE Id = @Id
GO
CREATE PROCEDURE Usp_getData
AS
    SELECT Id, Fromdate, ToDate, Active FROM Accounting ORDER BY Id
GO
CREATE PROCEDURE Usp_getDataById
    @Id INT
AS
    SELECT Id, Fromdate, ToDate, Active FROM Accounting WHERE Id = @Id
GO
CREATE PROCEDURE Usp_Delete
    @Id INT
AS
    DELETE FROM Accounting WHERE Id = @Id
GO
