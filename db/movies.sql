-- (Re)creates the site's database; run as the postgres user: psql -f db/movies.sql
DROP DATABASE IF EXISTS movies WITH (FORCE);
DROP ROLE IF EXISTS movies;
CREATE ROLE movies LOGIN PASSWORD 'movies';
CREATE DATABASE movies OWNER movies;
\c movies
SET ROLE movies;
CREATE TABLE "Movies" ("Id" serial PRIMARY KEY, "Name" text, "Driector" text, "Type" text, "Timing" interval NOT NULL,
  "Cast" text, "Genre" text, "Language" text, "ReleaseDate" timestamp NOT NULL, "Synopsis" text, "ImgURL" text);
CREATE TABLE "Upcomings" ("Id" serial PRIMARY KEY, "Name" text, "Director" text, "Type" text,
  "Cast" text, "Genre" text, "Language" text, "ReleaseDate" text, "Synopsis" text, "ImgURL" text);
CREATE TABLE "admin" ("Id" serial PRIMARY KEY, "name" text, "password" text);
CREATE TABLE "Theater1" ("Id" serial PRIMARY KEY, "SeatStatus" text);
CREATE TABLE "Theater2" ("Id" serial PRIMARY KEY, "SeatStatus" text);
CREATE TABLE "Theater3" ("Id" serial PRIMARY KEY, "SeatStatus" text);
INSERT INTO "admin" ("name", "password") VALUES ('admin', 'admin');
INSERT INTO "Theater1" ("SeatStatus") SELECT 'Available' FROM generate_series(1, 20);
INSERT INTO "Theater2" ("SeatStatus") SELECT 'Available' FROM generate_series(1, 20);
INSERT INTO "Theater3" ("SeatStatus") SELECT 'Available' FROM generate_series(1, 20);
