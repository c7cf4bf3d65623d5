/*
 * Carries a single URL string for a launch option, with no validation.
 */
using System;

namespace QUALARA.Mobile.App.Models
{
    public class LaunchOptionInfo
    {
        public String LaunchOptionUrl { get; set; }
    }
}
