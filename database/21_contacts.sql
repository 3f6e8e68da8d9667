-- Application contacts and product specialists: two stacks over the one Contact table.

-- A contact with the number of applications it is the primary and a secondary contact of
CREATE VIEW ContactList AS
  SELECT C.Id, C.ContactName, C.EmailAddress, C.ExternalContractor, C.LeftCompany, C.IsUser,
         Utilities.AsInt((SELECT COUNT(*) FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = C.Id AND P.PrimaryContact)) AS PrimaryContactCount,
         Utilities.AsInt((SELECT COUNT(*) FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = C.Id AND NOT P.PrimaryContact)) AS SecondaryContactCount
    FROM Contact C;

-- Per contact and flag, the number of applications
CREATE VIEW ContactUsage AS
  SELECT P.ProductSpecialistId AS ContactId, P.PrimaryContact, Utilities.AsInt(COUNT(*)) AS ApplicationCount
    FROM ApplicationProductSpecialist P GROUP BY P.ProductSpecialistId, P.PrimaryContact;

DELIMITER //

CREATE PROCEDURE CreateApplicationContact(ContactName VARCHAR(200), EmailAddress VARCHAR(200), ExternalContractor BOOLEAN, LeftCompany BOOLEAN,
  Password VARCHAR(200), IsUser BOOLEAN, Username VARCHAR(100))
BEGIN
  INSERT INTO Contact (ContactName, EmailAddress, ExternalContractor, LeftCompany, Password, IsUser, Username)
  VALUES (ContactName, EmailAddress, ExternalContractor, LeftCompany, Password, IsUser, NULLIF(Username, ''));
END //

CREATE PROCEDURE UpdateApplicationContact(Id INT, ContactName VARCHAR(200), EmailAddress VARCHAR(200), ExternalContractor BOOLEAN, LeftCompany BOOLEAN,
  Password VARCHAR(200), IsUser BOOLEAN, Username VARCHAR(100))
BEGIN
  UPDATE Contact C SET C.ContactName = ContactName, C.EmailAddress = EmailAddress, C.ExternalContractor = ExternalContractor,
    C.LeftCompany = LeftCompany, C.Password = COALESCE(Password, C.Password), C.IsUser = IsUser, C.Username = NULLIF(Username, '')
  WHERE C.Id = Id;
END //

-- Refused while the contact is a contact of an application
CREATE PROCEDURE DeleteApplicationContact(Id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM ApplicationProductSpecialist P WHERE P.ProductSpecialistId = Id) THEN
    CALL Utilities.DeleteResult(1);
  ELSE
    DELETE FROM UserSession WHERE ContactId = Id;
    DELETE FROM Contact WHERE Contact.Id = Id;
    CALL Utilities.DeleteResult(IF(ROW_COUNT() = 0, 404, 0));
  END IF;
END //

-- Every contact (or contact Id), then per contact the number of applications it is the primary and a secondary contact of
CREATE PROCEDURE RetrieveAllApplicationContacts(Id INT)
BEGIN
  SELECT L.* FROM ContactList L WHERE Id IS NULL OR L.Id = Id ORDER BY L.ContactName;
  SELECT U.ContactId AS ApplicationContactId, U.PrimaryContact, U.ApplicationCount FROM ContactUsage U WHERE Id IS NULL OR U.ContactId = Id;
END //

CREATE PROCEDURE RetrieveApplicationContact(Id INT)
BEGIN
  SELECT C.Id, C.ContactName, C.EmailAddress, C.ExternalContractor, C.LeftCompany, C.IsUser, C.Password, C.Username FROM Contact C WHERE C.Id = Id;
END //

-- The product-specialist procedures hand on to the application-contact ones, bar the list's key column
CREATE PROCEDURE CreateProductSpecialist(ContactName VARCHAR(200), EmailAddress VARCHAR(200), ExternalContractor BOOLEAN, LeftCompany BOOLEAN,
  Password VARCHAR(200), IsUser BOOLEAN, Username VARCHAR(100))
BEGIN
  CALL CreateApplicationContact(ContactName, EmailAddress, ExternalContractor, LeftCompany, Password, IsUser, Username);
END //

CREATE PROCEDURE UpdateProductSpecialist(Id INT, ContactName VARCHAR(200), EmailAddress VARCHAR(200), ExternalContractor BOOLEAN, LeftCompany BOOLEAN,
  Password VARCHAR(200), IsUser BOOLEAN, Username VARCHAR(100))
BEGIN
  CALL UpdateApplicationContact(Id, ContactName, EmailAddress, ExternalContractor, LeftCompany, Password, IsUser, Username);
END //

CREATE PROCEDURE DeleteProductSpecialist(Id INT)
BEGIN
  CALL DeleteApplicationContact(Id);
END //

CREATE PROCEDURE RetrieveAllProductSpecialists(Id INT)
BEGIN
  SELECT L.* FROM ContactList L WHERE Id IS NULL OR L.Id = Id ORDER BY L.ContactName;
  SELECT U.ContactId AS ProductSpecialistId, U.PrimaryContact, U.ApplicationCount FROM ContactUsage U WHERE Id IS NULL OR U.ContactId = Id;
END //

CREATE PROCEDURE RetrieveProductSpecialist(Id INT)
BEGIN
  CALL RetrieveApplicationContact(Id);
END //

CREATE PROCEDURE ActivateContact(Id INT)
BEGIN
  UPDATE Contact C SET C.LeftCompany = FALSE WHERE C.Id = Id;
END //

CREATE PROCEDURE DeactivateContact(Id INT, SessionId CHAR(36))
BEGIN
  UPDATE Contact C SET C.LeftCompany = TRUE WHERE C.Id = Id;
END //

CREATE PROCEDURE ActivateProductSpecialist(Id INT, SessionId CHAR(36))
BEGIN
  CALL ActivateContact(Id);
END //

CREATE PROCEDURE DeactivateProductSpecialist(Id INT, SessionId CHAR(36))
BEGIN
  CALL DeactivateContact(Id, SessionId);
END //

DELIMITER ;
