namespace QUALARA.Mobile.App.Messaging
{
    /// <summary>
    /// Generic message bag.
    /// </summary>
    /// <typeparam name="T">Type of the content.</typeparam>
    public class GenericMessage<T>
    {
        /// <summary>
        /// Gets or sets the contents of the message.
        /// </summary>
        public T Content { get; set; }

        /// <summary>
        /// Wraps any payload for messaging; the content is neither copied nor checked for null.
        /// </summary>
        public GenericMessage(T content)
        {
            Content = content;
        }

    }
}
