-- Схема базы каталога: таблицы и поля, которые читают и пишут DBUtils и формы.
-- Сервер работает с lower_case_table_names=1: в коде встречаются familySymbols, Parameters, Paramtypes.
SET NAMES utf8mb4;

CREATE TABLE families (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(255) NOT NULL UNIQUE,
    GUID VARCHAR(64) NOT NULL,
    Path VARCHAR(255) NOT NULL,
    Comment TEXT,
    Preview MEDIUMBLOB,
    PreviewSize INT NOT NULL DEFAULT 0,
    description TEXT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE familysymbols (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    familyId INT NOT NULL,
    displayName VARCHAR(255) NOT NULL,
    GUID VARCHAR(64) NOT NULL,
    Comment TEXT,
    Graph MEDIUMBLOB,
    GraphSize INT NOT NULL DEFAULT 0,
    description TEXT,
    symbolName VARCHAR(255) NOT NULL,
    FOREIGN KEY (familyId) REFERENCES families (id) ON DELETE CASCADE
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE paramtypes (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(64) NOT NULL UNIQUE
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE parameters (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(255) NOT NULL,
    idParameterType INT NOT NULL,
    Value TEXT NOT NULL,
    idFamilySymbol INT NOT NULL,
    isFamilySymbolParam TINYINT(1) NOT NULL DEFAULT 0,
    FOREIGN KEY (idParameterType) REFERENCES paramtypes (id),
    FOREIGN KEY (idFamilySymbol) REFERENCES familysymbols (ID) ON DELETE CASCADE
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO paramtypes (Name) VALUES ('Строка'), ('Число'), ('Размер'), ('URL'), ('Элемент'), ('ДаНет');
