-- Stand-in for the co-operative's MIS database: the coop_mis database and the user that the
-- coop_mis connection string in src/App.config names, on this machine's MariaDB.
CREATE DATABASE IF NOT EXISTS coop_mis;
CREATE USER IF NOT EXISTS 'coop_desk'@'%' IDENTIFIED BY 'coop_desk';
CREATE USER IF NOT EXISTS 'coop_desk'@'localhost' IDENTIFIED BY 'coop_desk';
GRANT ALL PRIVILEGES ON coop_mis.* TO 'coop_desk'@'%';
GRANT ALL PRIVILEGES ON coop_mis.* TO 'coop_desk'@'localhost';
FLUSH PRIVILEGES;
