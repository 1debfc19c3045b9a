using Android.App;
using Android.Content;
using Android.Content.Res;
using Java.Lang;
using Java.Util;
using TordaRix;
using System;
using System.Linq;

namespace TordaRix.Droid
{
    /// <summary>
    /// Internationalization.
    /// </summary>
    public static class _
    {
        /// <summary>
        /// Traduit la chaine pointée par la clé.
        /// </summary>
        /// <returns>chaîne traduite</returns>
        /// <param name="key">Clé.</param>
        public static string s(string key)
        {
            return s(key, null, null);
        }

        /// <summary>
        /// Traduit la chaine pointée par la clé.
        /// </summary>
        /// <returns>chaîne traduite</returns>
        /// <param name="keyResId">Identifiant de la ressource.</param>
        public static string s(int keyResId)
        {
            return s(keyResId, null, null);
        }

        #region Formatted strings

        /// <summary>
        /// Traduit la chaine pointée par la clé.
        /// </summary>
        /// <returns>chaîne traduite</returns>
        /// <param name="key">Clé.</param>
        /// <param name="args">Parameters.</param>
        public static string sf(string key, params string[] args)
        {
            return s(key, null, null, args);
        }

        /// <summary>
        /// Traduit la chaine pointée par la clé.
        /// </summary>
        /// <returns>chaîne traduite</returns>
        /// <param name="keyResId">Identifiant de la ressource.</param>
        /// <param name="args">Parameters.</param>
        public static string sf(int keyResId, params string[] args)
        {
            return s(keyResId, null, null, args);
        }

        #endregion

        #region String translation from Bundle

        /// <summary>
        /// Traduit la chaine pointée par la clé.
        /// </summary>
        /// <returns>chaîne traduite</returns>
        /// <param name="key">Clé.</param>
        /// <param name="table">Not used</param>
        public static string s(string key, string table)
        {
            return s(key, table, null);
        }

        /// <summary>
        /// Traduit la chaine pointée par la clé.
        /// </summary>
        /// <returns>chaîne traduite</returns>
        /// <param name="key">Clé.</param>
        /// <param name="table">Not used</param>
        /// <param name="context">Contexte</param>
        public static string s(string key, string table, Context context)
        {
            return s(key, table, context, null);
        }

        /// <summary>
        /// Traduit la chaine pointée par la clé.
        /// </summary>
        /// <returns>chaîne traduite</returns>
        /// <param name="key">Clé.</param>
        /// <param name="table">Not used</param>
        /// <param name="context">Contexte</param>
        /// <param name="args">Parameters.</param>
        public static string s(string key, string table, Context context, params string[] args)
        {
            if (context == null)
            {
                context = Toolbox.Context;
            }

            int keyResId = context.Resources.GetIdentifier(key, "string", context.PackageName);
            return s(keyResId, table, context, args);
        }

        /// <summary>
        /// Traduit la chaine pointée par la clé.
        /// </summary>
        /// <returns>chaîne traduite</returns>
        /// <param name="keyResId">Identifiant de la ressource.</param>
        /// <param name="table">Not used</param>
        /// <param name="context">Contexte</param>
        /// <param name="args">Parameters.</param>
        public static string s(int keyResId, string table, Context context, params string[] args)
        {
            if (context == null)
            {
                context = Toolbox.Context;
            }

            string result = context.GetString(keyResId);

            if (args != null)
            {
                result = string.Format(result, args);
            }

            return result;
        }

        #endregion
    }
}
