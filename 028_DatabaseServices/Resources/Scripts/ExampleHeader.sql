-- Makes the sample database; the name is filled in by the program.
CREATE DATABASE {0};
GO
