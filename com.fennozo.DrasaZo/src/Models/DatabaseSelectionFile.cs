/*
 * UpdateFile subtype whose fixed Type string is "DatabaseSelectionFile".
 */
using System;

namespace com.fennozo.DrasaZo.Models
{
    public class DatabaseSelectionFile : UpdateFile
    {
        public override string Type => "DatabaseSelectionFile";
    }
}
