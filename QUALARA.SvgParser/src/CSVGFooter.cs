/*
 * Appends the document-closing text to a caller's StringBuilder and reports failure as an integer
 * code.
 */
using System.Text;

namespace QUALARA.SvgParser
{
	class CSVGFooter
	{
		public int Init_Default_Values()
		{
			return Constants.NO_ERROR;
		}
		
		/// <summary>
		/// A null buffer returns CSVGFPSVGS_OBJECT_NULL and writes nothing. Otherwise the close
		/// text is appended after whatever the buffer already holds.
		/// </summary>
		public int Generate_SVG_Source(StringBuilder buf, bool omit_name = false, bool omit_id = false, bool omit_class = false)
		{
			if (buf == null)
			{
				return Errors.CSVGFPSVGS_OBJECT_NULL;
			}

			int error = Init_Default_Values();

			if (error != Constants.NO_ERROR)
			{
				return error;
			}

			buf.Append(Constants.IDS_SVG_CLOSE_DOCUMENT);

			return Constants.NO_ERROR;
		}

		/// <summary>
		/// Codes are the footer error base plus offsets 0 to 2.
		/// </summary>
		public static class Errors
		{
			public static int CSVGFUTV_OBJECT_NULL
			{
				get { return Constants.CSVGFooter_Error_Base; }
			}

			public static int CSVGFPSVGS_OBJECT_NULL
			{
				get { return Constants.CSVGFooter_Error_Base + 1; }
			}


			public static int CSVGHPDF_BUFFER_OVERFLOW_1
			{
				get { return Constants.CSVGFooter_Error_Base + 2; }
			}
		}
	}
}
