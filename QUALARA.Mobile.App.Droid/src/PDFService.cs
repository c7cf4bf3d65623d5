/*
 * Renders each page of a PDF file on disk to a PNG image and returns the images as base64 strings,
 * in page order. The Android PdfRenderer reads the file through a read-only file descriptor. Each
 * page is drawn onto a white bitmap sized from the screen density, compressed into memory and
 * encoded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Pdf;
using Android.OS;
using QUALARA.Mobile.App.Interfaces;

namespace QUALARA.Mobile.App.Droid
{
    public class PDFService : IPDFService
    {
        public async Task<IList<string>> ViewAsync(string pdfFile)
        {
            IList<string> pdfPages = new List<string>();
            PdfRenderer.Page page = null;
            Bitmap bitmap = null;
            byte[] data = null;

            // A missing path fails here with FileNotFoundException before any native descriptor is
            // opened.
            if (!System.IO.File.Exists(pdfFile)) // check if pdfpath exists
            {
                throw new FileNotFoundException("File not found at: " + pdfFile);
            }

            using (Java.IO.File temp_file = new Java.IO.File(pdfFile))
            {
                using (ParcelFileDescriptor parcelFileDescriptor = ParcelFileDescriptor.Open(temp_file, ParcelFileMode.ReadOnly))
                {
                    using (PdfRenderer pdfRenderer = new PdfRenderer(parcelFileDescriptor))
                    {
                        if (pdfRenderer.PageCount > 0)
                        {
                            for (int i = 0; i < pdfRenderer.PageCount; i++)
                            {
                                using (page = pdfRenderer.OpenPage(i))
                                {
                                    int dpi = Convert.ToInt32(Android.App.Application.Context.Resources.DisplayMetrics.Density * 160.0f);
                                    // Page sizes are in points (1/72 inch), and integer division
                                    // truncates the scale: density 2.0 gives 320 dpi, 320/72 = 4,
                                    // so a 612x792 page becomes 2448x3168 pixels.
                                    bitmap = Bitmap.CreateBitmap(Android.App.Application.Context.Resources.DisplayMetrics, (dpi / 72) * page.Width, (dpi / 72) * page.Height, Bitmap.Config.Argb8888);
                                    // Without this fill, areas the page does not paint stay
                                    // transparent in the PNG.
                                    bitmap.EraseColor(Color.White);
                                    page.Render(bitmap, null, null, PdfRenderMode.ForDisplay);
                                    page.Close();
                                }

                                using (var stream = new MemoryStream())
                                {
                                    // PNG is lossless, so the quality value of 50 has no effect. A
                                    // failed compression skips the page, which leaves fewer
                                    // entries than pages.
                                    if (await bitmap.CompressAsync(Bitmap.CompressFormat.Png, 50, stream))
                                    {
                                        data = stream.ToArray();
                                        string base64 = Convert.ToBase64String(data); // this is storing the base64 string 

                                        pdfPages.Add(base64);
                                    }
                                }

                                // Frees each page's pixel memory before the next page's bitmap is
                                // created.
                                bitmap.Recycle();
                                bitmap.Dispose();
                            }
                        }

                        pdfRenderer.Close();
                    }

                    parcelFileDescriptor.Close();
                }
            }

            return pdfPages;
        }
    }
}
