namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    /// <summary>
    /// The value of a trace cell that could not be read: the grid shows an error icon with the
    /// message instead of a value.
    /// </summary>
    internal class CellError
    {
        private readonly string message;

        public CellError(string message)
        {
            this.message = message;
        }

        /// <summary>
        /// Gets the message shown with the error icon.
        /// </summary>
        public string GetMessage()
        {
            return this.message;
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
