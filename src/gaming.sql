-- Database `gaming` as src/DBase.cs reads and writes it: saves, the score table and the four levels.
-- Safe to load again: rows already there stay.
CREATE DATABASE IF NOT EXISTS gaming;
USE gaming;

CREATE TABLE IF NOT EXISTS save (
	saveid INT AUTO_INCREMENT PRIMARY KEY,
	password INT NOT NULL,
	life INT NOT NULL,
	time INT NOT NULL,
	score INT NOT NULL,
	tscore INT NOT NULL,
	level INT NOT NULL
);

CREATE TABLE IF NOT EXISTS highscores (
	user_id INT AUTO_INCREMENT PRIMARY KEY,
	username VARCHAR(75) NOT NULL,
	score INT NOT NULL
);

CREATE TABLE IF NOT EXISTS levels (
	level_id INT PRIMARY KEY,
	name VARCHAR(50) NOT NULL,
	floor VARCHAR(50) NOT NULL,
	duration INT NOT NULL,
	speed INT NOT NULL,
	score INT NOT NULL
);

INSERT IGNORE INTO levels (level_id, name, floor, duration, speed, score) VALUES
	(1, 'Basketball', 'wood', 60, 1, 4),
	(2, 'Tennis', 'clay', 50, 2, 6),
	(3, 'Beach', 'sand', 45, 3, 8),
	(4, 'Softball', 'grass', 40, 4, 10);
