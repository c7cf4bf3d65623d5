/*
 * Selects a camera; Rear is zero and so the default value.
 */
namespace QUALARA.Mobile.App.Controls
{
    public enum CameraOptions
    {
        Rear,
        Front
    }
}
