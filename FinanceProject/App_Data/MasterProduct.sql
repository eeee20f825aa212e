CREATE TABLE Products (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    ProductDescription NVARCHAR(100) NOT NULL,
    UnitCost FLOAT NOT NULL
)
GO
CREATE PROCEDURE Usp_Insertmst
    @ProductDescription NVARCHAR(100),
    @UnitCost FLOAT
AS
    INSERT INTO Products (ProductDescription, UnitCost) VALUES (@ProductDescription, @UnitCost)
GO
CREATE PROCEDURE Usp_mstgetData
AS
    SELECT Id, ProductDescription, UnitCost FROM Products ORDER BY Id
GO
