using System.Collections.Generic;

/// <summary>
/// Represent a message parsed from a single message received from the UniWebView.
/// </summary>
public struct UniWebViewMessage
{
    /// <summary>
    /// Initializes a new <see cref="UniWebViewMessage"/> instance from a specific url string which contains the message.
    /// </summary>
    /// <param name="rawMessage"> Original url string which received from OnShouldClose delegate.</param> 
    public UniWebViewMessage(string rawMessage) : this()
    {
        this.rawMessage = rawMessage;

        var parts = rawMessage.Split(new string[] { "://" }, System.StringSplitOptions.None);
        if (parts.Length >= 2)
        {
            scheme = parts[0];
            string restForPath = "";
            for (int index = 1; index < parts.Length; index++)
            {
                restForPath += parts[index];
            }

            // Only the first '?' separates path from query. Text after a second '?' is dropped.
            var restParts = restForPath.Split("?"[0]);
            path = restParts[0].TrimEnd('/');

            args = new Dictionary<string, string>();
            if (restParts.Length > 1)
            {
                var argStrings = restParts[1].Split("&"[0]);
                foreach (var arg in argStrings)
                {
                    // Pairs without '=' are skipped, and a repeated key keeps its last value. Only
                    // values are unescaped, and a value keeps just the text before any second '='.
                    var kv = arg.Split("="[0]);
                    if (kv.Length > 1)
                    {
                        args[kv[0]] = UnityEngine.WWW.UnEscapeURL(kv[1]);
                    }
                }
            }
            return;
        }
        // Without "://" only rawMessage is set, so scheme, path and args stay null.
        UnityEngine.Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
        return;
    }

    /// <summary>
    /// Gets the raw message received from WebView.
    /// </summary>
    /// <value>The raw message.</value>
    public string rawMessage { get; private set; }

    /// <summary>
    /// Gets the scheme part of the raw message.
    /// </summary>
    /// <value>The scheme.</value>
    public string scheme { get; private set; }

    /// <summary>
    /// Gets the path part of the raw message.
    /// </summary>
    /// <value>The path.</value>
    public string path { get; private set; }

    /// <summary>
    /// Gets the url arguments parsed from the raw message in Dictionary format.
    /// </summary>
    /// <value>The arguments.</value>
    public Dictionary<string, string> args { get; private set; }
}
