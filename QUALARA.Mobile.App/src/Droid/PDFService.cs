/*
 * Turns each page of a PDF file on disk into a PNG image encoded as base64, in page order. The
 * file is opened read-only through a ParcelFileDescriptor and Android's PdfRenderer. Each page is
 * rendered onto a white bitmap sized from the display density, then compressed, and the bitmap is
 * freed before the next page. A missing file throws FileNotFoundException, and a PDF with zero
 * pages yields an empty list.
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Pdf;
using Android.OS;
using QUALARA.Mobile.App.Interfaces;
using Java.IO;
using System;
using System.Collections.Generic;
using File = Java.IO.File;
using Application = Android.App.Application;
using Color = Android.Graphics.Color;

namespace QUALARA.Mobile.App.Droid
{
    public class PDFService : IPDFService
    {
        public async Task<IList<string>> ViewAsync(string pdfFile)
        {
            IList<string> pdfPages = new List<string>();
            PdfRenderer.Page currentPdfPage = null;
            Bitmap bitmap = null;

            if (!System.IO.File.Exists(pdfFile))
            {
                throw new System.IO.FileNotFoundException("File not found at: " + pdfFile);
            }
            File file = null;
            PdfRenderer pdfRenderer;

            using (file = new File(pdfFile))
            using (ParcelFileDescriptor matrix = ParcelFileDescriptor.Open(file, ParcelFileMode.ReadOnly))
            {
                using (PdfRenderer renderer = new PdfRenderer(matrix))
                {
                    pdfRenderer = renderer;

                    if (pdfRenderer.PageCount > 0)
                    {
                        const int PDF_RENDERER_DPI = 160;
                        for (int i = 0; i < pdfRenderer.PageCount; i++)
                        {
                            using (currentPdfPage = pdfRenderer.OpenPage(i))
                            {
                                // The scale is density times 160, integer-divided by 72. For
                                // example, density 2.0 gives 320, and 320 / 72 = 4, so a 595 x 842
                                // point page becomes a 2380 x 3368 bitmap. Density 1.0 gives 160 /
                                // 72 = 2.
                                int pdfRenderWidth = Convert.ToInt32(Application.Context.Resources.DisplayMetrics.Density * PDF_RENDERER_DPI);
                                bitmap = Bitmap.CreateBitmap(Application.Context.Resources.DisplayMetrics, (pdfRenderWidth / 72) * currentPdfPage.Width, (pdfRenderWidth / 72) * currentPdfPage.Height, Bitmap.Config.Argb8888);
                                // Render draws only the page content, so the bitmap is filled with
                                // white first to avoid a transparent background.
                                bitmap.EraseColor(Color.White);
                                currentPdfPage.Render(bitmap, null, null, PdfRenderMode.ForDisplay);
                                currentPdfPage.Close();
                            }

                            //return image as base64
                            using MemoryStream stream = new MemoryStream();
                            // PNG is lossless, so the quality value 50 is ignored. A page whose
                            // compression fails is left out, and list positions then no longer
                            // match page numbers.
                            if (await bitmap.CompressAsync(Bitmap.CompressFormat.Png, 50, stream))
                            {
                                string base64 = Convert.ToBase64String(stream.ToArray());
                                pdfPages.Add(base64);
                            }
                            bitmap.Recycle();
                            bitmap.Dispose();
                        }
                    }
                    pdfRenderer.Close();
                }
                matrix.Close();
            }
            return pdfPages;
        }
    }
}
