-- The sample fault-code database. data/FaultCode.sdf is made from this file (README, "Data").
CREATE TABLE Faultcode (
    DecimalCode INT NOT NULL,
    HexCode NVARCHAR(16) NOT NULL,
    Title NVARCHAR(100) NOT NULL,
    Description NTEXT NOT NULL,
    PageNumber INT NOT NULL,
    Image IMAGE
);
INSERT INTO Faultcode VALUES (100, '0x0064', 'Oil pressure low', 'Engine oil pressure is below the warning limit.', 12, NULL);
INSERT INTO Faultcode VALUES (110, '0x006E', 'Coolant temperature high', 'Engine coolant temperature is above the warning limit.', 14, NULL);
INSERT INTO Faultcode VALUES (190, '0x00BE', 'Engine overspeed', 'Engine speed exceeded the overspeed limit.', 20, NULL);
INSERT INTO Faultcode VALUES (636, '0x027C', 'Crank sensor signal', 'The crankshaft position sensor signal is missing or erratic.', 31, NULL);
INSERT INTO Faultcode VALUES (651, '0x028B', 'Injector 1 circuit', 'Injector cylinder 1 circuit is open or shorted.', 35, NULL);
