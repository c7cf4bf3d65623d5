/*
 * Event arguments carrying one settable Progress value as a double.
 */
using System;
namespace QUALARA.Mobile.App.Models
{
    public class FileMoveProgressEventArgs: EventArgs
    {
        public double Progress { get; set; }
    }
}
