/*
 * UpdateFile subtype for database updates that adds a Status value.
 */
using System;
using Newtonsoft.Json;

namespace com.fennozo.DrasaZo.Models
{
    public class DatabaseUpdateFile : UpdateFile
    {
        public DatabaseUpdateFileStatus Status { get; set; }

        public override string Type => "DatabaseUpdateFile";
    }
}
