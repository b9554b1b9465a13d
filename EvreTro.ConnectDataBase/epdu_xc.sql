-- The database and login that MySqlClass.cs names. Apply as root over the socket: mariadb < epdu_xc.sql
CREATE DATABASE IF NOT EXISTS epdu_xc;
ALTER USER 'root'@'localhost' IDENTIFIED VIA unix_socket OR mysql_native_password USING PASSWORD('YOUR_PASSWORD');
