/*
 * Holds a dictionary from string keys to lists of byte arrays, which is null until assigned.
 */
using System.Collections.Generic;

namespace QUALARA.Mobile.App.OcrEntities
{
    public class FileSignatureOptions
    {
        public FileSignatureOptions()
        {
        }

        public Dictionary<string, List<byte[]>> Files { get; set; }
    }
}
