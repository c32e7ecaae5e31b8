namespace Galnevo.PCL.Parameters
{
    #region namespaces

    using Galnevo.PCL.BaseMvvm;

    #endregion

    /// <summary>
    /// Provides all parameters of the settings view
    /// </summary>
    public class SettingsViewArguments : BaseArguments
    {
        /// <summary>
        /// Gets or sets a value indicating whether the view was opened from reader.
        /// </summary>
        /// <value>
        /// true if [opened from reader view]; otherwise, false.
        /// </value>
        public bool OpenedFromReaderView { get; set; }
    }
}
