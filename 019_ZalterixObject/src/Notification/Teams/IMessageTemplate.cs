namespace Zalterix.Object.Notification.Teams
{
    /// <summary>
    /// Generic interface for text templating for microsoft teams server hooks.
    /// </summary>
    /// <typeparam name="TArgs">input template arguments</typeparam>
    public interface IMessageTemplate<in TArgs>
    {
        /// <summary>
        /// Templates the string based on the input args.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        string RenderTemplate(TArgs args);
    }
}
