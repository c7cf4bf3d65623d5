namespace QUALARA.Mobile.App.Subscription
{
    /// <summary>
    /// Static factory class for subscription info.
    /// You should call this class instead of the SubscriptionInfo constructor as this factory
    /// hides the details of the how SubscriptionInfo is built, namely which parsers and writers
    /// are used
    /// </summary>
    public class SubscriptionInfoFactory
    {
        /// <summary>
        /// Always uses the QUALARA factory, which creates an XML reader and writer.
        /// </summary>
        public static SubscriptionInfo Make(ISubscriptionInfoSettings settings)
        {
            ISubscriptionInfoFactory factory = new QUALARASubscriptionInfoFactory();
            return factory.Build(settings);
        }
    }
}
