/*
 * Contract that takes a PDF file and asynchronously returns a list of strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Interfaces
{
    public interface IPDFService
    {
         Task<IList<string>> ViewAsync(string pdfFile);
    }
}
