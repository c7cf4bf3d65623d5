/*
 * UpdateFile subtype whose fixed Type string is "SoftwareUpdateFile".
 */
using System;

namespace com.fennozo.DrasaZo.Models
{
    public class SoftwareUpdateFile : UpdateFile
    {
        public override string Type => "SoftwareUpdateFile";
    }
}
