-- The catalogue's tables live in ApplicationCatalogue; the UserAdmin, Utilities and Applications
-- databases stand for the schemas that prefix some procedure names. AsBool and AsInt give a
-- computed flag or count the BOOLEAN or INT type that the data access reads; DeleteResult selects
-- the row a delete answers with (Id = the ErrorCode, ErrorCodeText).
CREATE DATABASE IF NOT EXISTS UserAdmin;
CREATE DATABASE IF NOT EXISTS Utilities;
CREATE DATABASE IF NOT EXISTS Applications;
CREATE FUNCTION Utilities.AsBool(Value BIGINT) RETURNS BOOLEAN DETERMINISTIC RETURN COALESCE(Value, 0) <> 0;
CREATE FUNCTION Utilities.AsInt(Value BIGINT) RETURNS INT DETERMINISTIC RETURN COALESCE(Value, 0);
DELIMITER //
CREATE PROCEDURE Utilities.DeleteResult(Code INT)
BEGIN
  SELECT Code AS Id, CASE Code WHEN 0 THEN 'Success' WHEN 1 THEN 'Child record exists' WHEN 2 THEN 'Unable to delete values'
    ELSE 'Record Not Found' END AS ErrorCodeText;
END //
DELIMITER ;
