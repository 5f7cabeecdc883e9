using System;

namespace BranoTor.Models.InfoService
{
    /// <summary>
    /// Get/set Grupe object for API
    /// </summary>
    public class Grupe
    {
        /// <summary>
        /// Get/set unique id for Grupa object
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Get/set Grupa object timestamp
        /// </summary>
        public DateTime? Time_stamp { get; set; }
        /// <summary>
        /// Get/set Grupa object name
        /// </summary>
        public string Naziv { get; set; }
        /// <summary>
        /// Get/set Grupa object description
        /// </summary>
        public string Opis { get; set; }
        /// <summary>
        /// Get/set Grupa object interval in hours
        /// </summary>
        public int? Interval { get; set; }
        /// <summary>
        /// Get/set Csv type for output file
        /// </summary>
        public bool AttCsv { get; set; }
        /// <summary>
        /// Get/set Csv separator value for output file
        /// </summary>
        public string AttCsvSeparator { get; set; }
        /// <summary>
        /// Get/set Csv separator custom char value for output file
        /// </summary>
        public string AttCsvSeparatorChar { get; set; }
        /// <summary>
        /// Get/set Pdf type for output file
        /// </summary>
        public bool AttPdf { get; set; }
        /// <summary>
        /// Get/set starting date for output file data if timestamp is empty
        /// </summary>
        public DateTime DateFrom { get; set; }
        /// <summary>
        /// optional value if a certain concrete date range needs to be sent
        /// </summary>
        public DateTime? DateTo { get; set; }
        /// <summary>
        /// Get/set Email body message text
        /// </summary>
        public string EmailBody { get; set; }
        /// <summary>
        /// Get/set Email subject text
        /// </summary>
        public string EmailSubject { get; set; }
        /// <summary>
        /// Get/set Email recipient address
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Parent record profile id for this record
        /// </summary>
        public long? ParentProfileId { get; set; }        
    }

    /// <summary>
    /// Grupa Tekst SQL query conditions
    /// </summary>
    public class GrupeTekst
    {
        /// <summary>
        /// Unique Id for grupa tekst
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// GrupaId for conection with Grupe table
        /// </summary>
        public long grupa_id { get; set; }
        /// <summary>
        /// Timestamp for time chaning represent creation time
        /// </summary>
        public DateTime? Time_stamp { get; set; }
        /// <summary>
        /// Is active GrupaTekst object in Grupa(Row in database)
        /// </summary>
        public bool Active { get; set; }
        /// <summary>
        /// Query collumn1
        /// </summary>
        public string kolona1 { get; set; }
        /// <summary>
        /// Query collumn2
        /// </summary>
        public string kolona2 { get; set; }
        /// <summary>
        /// Query collumn3
        /// </summary>
        public string kolona3 { get; set; }
        /// <summary>
        /// Query collumn10
        /// </summary>
        public string kolona10 { get; set; }
        /// <summary>
        /// Query collumn9
        /// </summary>
        public string kolona9 { get; set; }
        /// <summary>
        /// Query collumn 4
        /// </summary>
        public string kolona4 { get; set; }
        /// <summary>
        /// Query collumn 5
        /// </summary>
        public string kolona5 { get; set; }
        /// <summary>
        /// Query collumn 6
        /// </summary>
        public string kolona6 { get; set; }
        /// <summary>
        /// Query collumn 7
        /// </summary>
        public string kolona7 { get; set; }
        /// <summary>
        /// Query collumn 8
        /// </summary>
        public string kolona8 { get; set; }
        /// <summary>
        /// Query where condition
        /// </summary>
        public string Uvjet { get; set; }
    }
}
