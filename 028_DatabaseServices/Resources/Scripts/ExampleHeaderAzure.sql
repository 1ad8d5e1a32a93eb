-- Makes the sample database in Azure SQL Database (run in master); the name is filled in by the program.
CREATE DATABASE {0};
GO
