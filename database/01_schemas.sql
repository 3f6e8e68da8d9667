-- The catalogue's tables live in ApplicationCatalogue; the UserAdmin, Utilities and Applications
-- databases stand for the schemas that prefix some procedure names.
CREATE DATABASE IF NOT EXISTS UserAdmin;
CREATE DATABASE IF NOT EXISTS Utilities;
CREATE DATABASE IF NOT EXISTS Applications;
