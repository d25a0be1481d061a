namespace NativeDialogModes
{
    /// <summary>
    /// The different modes supported by FB.ShowDialog() on mobile.
    /// </summary>
    public enum eModes
    {
        /// <summary>
        /// Mode values for FB.ShowDialog on mobile.
        /// </summary>
        WEBVIEW_DIALOG_MODE,         // Show the stock WebView based dialog
        FAST_APP_SWITCH_SHARE_DIALOG // Use the Facebook app to display the share dialog
    };
}
