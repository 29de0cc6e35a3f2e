-- The site's database: sqlite3 src/App_Data/photos.db < src/App_Data/schema.sql
CREATE TABLE categories (id INTEGER PRIMARY KEY, name TEXT NOT NULL);
INSERT INTO categories (id, name) VALUES (1, 'advert'), (2, 'celebrity'), (3, 'lifestyle'), (4, 'personal'), (5, 'reel');

-- type: 0 THUMB, 1 FULL_SIZE; parent_id: the thumb whose set a full-size photo joins;
-- window_width and window_height: the picture-book popup's size, NULL for none
CREATE TABLE photos (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	category_id INTEGER NOT NULL REFERENCES categories (id),
	file_name TEXT NOT NULL,
	name TEXT NOT NULL DEFAULT '',
	description TEXT NOT NULL DEFAULT '',
	type INTEGER NOT NULL DEFAULT 1,
	parent_id INTEGER NOT NULL DEFAULT 0,
	sort_order INTEGER NOT NULL DEFAULT 0,
	show_home INTEGER NOT NULL DEFAULT 0,
	window_width INTEGER,
	window_height INTEGER,
	width INTEGER NOT NULL DEFAULT 0,
	height INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE admins (name TEXT PRIMARY KEY, password TEXT NOT NULL);
