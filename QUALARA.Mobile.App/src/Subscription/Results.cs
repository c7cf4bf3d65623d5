/*
 * Result carries an integer error code; BoolResult and StringResult add a typed Result value
 * beside it.
 */
namespace QUALARA.Mobile.App.Subscription
{
    public abstract class Result
    {
        public int Error { get; set; }
    }

    public class BoolResult : Result
    {
        public bool Result { get; set; }
    }
    public class StringResult : Result
    {
        public string Result { get; set; }
    }


}
