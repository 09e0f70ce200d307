namespace Scroller
{
    /// <summary>
    /// One message of the ticker
    /// </summary>
    public class Message
    {
        public int id;
        public bool active;
        /// <summary>
        /// Hex "RRGGBB", as Functions.ColorToHex writes it
        /// </summary>
        public string color;
        public string message;
    }
}
