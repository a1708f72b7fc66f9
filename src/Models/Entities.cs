/*
 * Plain data classes mapped by moviesEntities2 to tables for movies, upcoming releases, admins and
 * three theaters' seats, with no logic or validation.
 */
using System;

namespace movies_Planet.Models
{
    public class Movy
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Driector { get; set; }
        public string Type { get; set; }
        public TimeSpan Timing { get; set; }
        public string Cast { get; set; }
        public string Genre { get; set; }
        public string Language { get; set; }
        public DateTime ReleaseDate { get; set; }
        public string Synopsis { get; set; }
        public string ImgURL { get; set; }
    }

    /// <summary>
    /// Same fields as Movy minus Timing; ReleaseDate here is free text, so any string is stored as
    /// given.
    /// </summary>
    public class Upcoming
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Director { get; set; }
        public string Type { get; set; }
        public string Cast { get; set; }
        public string Genre { get; set; }
        public string Language { get; set; }
        public string ReleaseDate { get; set; }
        public string Synopsis { get; set; }
        public string ImgURL { get; set; }
    }

    public class admin
    {
        public int Id { get; set; }
        public string name { get; set; }
        public string password { get; set; }
    }

    /// <summary>
    /// Theater1, Theater2 and Theater3 have identical columns but are separate types, so each maps
    /// to its own table and a column change must be repeated in all three.
    /// </summary>
    public class Theater1
    {
        public int Id { get; set; }
        public string SeatStatus { get; set; }
    }

    public class Theater2
    {
        public int Id { get; set; }
        public string SeatStatus { get; set; }
    }

    public class Theater3
    {
        public int Id { get; set; }
        public string SeatStatus { get; set; }
    }
}
