namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    /// <summary>
    /// The value of a trace cell that could not be read: the grid shows an error icon with the
    /// message instead of a value.
    /// </summary>
    internal class msTf
    {
        private readonly string message;

        public msTf(string message)
        {
            this.message = message;
        }

        /// <summary>
        /// Gets the message shown with the error icon.
        /// </summary>
        public string BsT5()
        {
            return this.message;
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
