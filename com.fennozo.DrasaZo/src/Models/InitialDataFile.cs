/*
 * UpdateFile subtype whose fixed Type string is "InitialDataFile".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace com.fennozo.DrasaZo.Models
{
    public class InitialDataFile : UpdateFile
    {
        public override string Type => "InitialDataFile";
    }
}
