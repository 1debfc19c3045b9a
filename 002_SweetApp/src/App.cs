/*
 * Installs app-wide JSON defaults in Init and holds the GIF service key and a group identifier as
 * static fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SweetApp.Model.Converters;

namespace SweetApp
{
    public static class App
    {
        public static void Init()
        {
            // The lambda runs on each default-settings lookup, so every caller gets a fresh
            // settings object; JSON calls made before Init don't get these rules.
            JsonConvert.DefaultSettings = () =>
            {
                var settings = new JsonSerializerSettings();
                settings.Converters = new List<JsonConverter> {new SweetConverter()};
                settings.DateParseHandling = DateParseHandling.DateTimeOffset;
                return settings;
            };
        }

        public static string GiphyApiKey = "GIPHY_API_KEY";
        public static string GroupIdentifier = "group.com.sweetapp.app";
    }
}
