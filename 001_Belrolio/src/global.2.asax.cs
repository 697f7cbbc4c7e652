namespace Belrolio
{
    public class Global
    {
        /// <summary>
        /// Set here and never reassigned, so always true.
        /// </summary>
        public static readonly bool IsUnion = true;
    }
}
