using System.Collections.Generic;

namespace taldeLin
{
    // The user-interface texts that the code looks up by key.
    public static class Lang
    {
        public static readonly Dictionary<string, string> language = new Dictionary<string, string>
        {
            { "acceptable_range", "acceptable range: " },
            { "webbovy", "Web" },
            { "flashbovy", "Flash" },
            { "gifbovy", "GIF" },
            { "messageboardbovy1", "Message board" },
            { "moduleepixbovy", "Picture gallery" },
            { "modulevideobovy", "Video gallery" },
            { "modulewebbovy", "Web module" },
            { "moduleboardbovy", "Message board module" },
            { "modulebmodulebovy", " (module)" },
            { "formnotifybovy", "Message board picture" },
            { "openflashbovy", "Open a Flash file" },
            { "opengifbovy", "Open a GIF file" },
        };
    }

    // The same texts under the name that the element code uses.
    public static class idlang
    {
        public static string cgGetLang(string key)
        {
            return Lang.language[key];
        }
    }
}
