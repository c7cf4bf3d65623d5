/*
 * Maps each string key to a list of byte arrays, all in one settable dictionary.
 */
using System.Collections.Generic;

namespace QUALARA.Fennozo.Business.OCREntities
{
    public class FileSignatureOptions
    {
        public Dictionary<string, List<byte[]>> Files { get; set; }
    }
}
