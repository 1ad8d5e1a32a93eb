/*
 * Defines the #if/#elif/#else/#endif keyword strings and an immutable holder recording which
 * conditional branch kind applies.
 */
namespace SetupUtils.PkgdefUpdater {
    internal class DirectiveBatch {
        internal const string @if = "#if";
        internal const string elif = "#elif";
        internal const string @else = "#else";
        internal const string endif = "#endif";

        public DirectiveStatus Status { get; }

        public DirectiveBatch(DirectiveStatus status) {
            this.Status = status;
        }
    }
    /// <summary>
    /// No member matches #endif, so Status can only name one of the three branch directives.
    /// </summary>
    internal enum DirectiveStatus {
        If,
        ElseIf,
        Else
    }
}
