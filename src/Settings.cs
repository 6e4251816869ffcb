/*
 * Stores application settings as name-value rows read and written through DataModel. Each property
 * maps a fixed setting name to GetSetting or SaveSetting. Every get or set opens its own context
 * and makes a separate database round trip, so no state is cached between calls and the order of
 * calls does not matter. A missing row never throws; the getter falls back to a default instead.
 */
using System.Linq;

namespace Common
{
    public static class Settings
    {
        /// <summary>
        /// Takes the first row whose name matches exactly. If several rows share that name, the
        /// later ones are never read. If no row exists, it returns defaultValue without creating
        /// one.
        /// </summary>
        static string GetSetting(string settingName, string defaultValue)
        {
            using (var context = new DataModel())
            {
                var dbSetting = context.Settings.FirstOrDefault(s => s.SettingName == settingName);

                if (dbSetting == null)
                    return defaultValue;
                else
                    return dbSetting.SettingValue;
            }
        }

        /// <summary>
        /// Defaults to string.Empty, so a caller cannot tell an unset setting from one saved as
        /// empty.
        /// </summary>
        static string GetSetting(string settingName)
        {
            return GetSetting(settingName, string.Empty);
        }

        /// <summary>
        /// Works as an upsert: it changes the first matching row's value, or adds a new row when
        /// none matches. Calling it twice with the same name therefore still leaves a single row.
        /// </summary>
        static void SaveSetting(string settingName, string settingValue)
        {
            using (var context = new DataModel())
            {
                var dbSetting = context.Settings.FirstOrDefault(s => s.SettingName == settingName);

                if (dbSetting != null)
                    dbSetting.SettingValue = settingValue;
                else
                {
                    dbSetting = new Setting { SettingName = settingName, SettingValue = settingValue };
                    context.Settings.Add(dbSetting);
                }

                // Without this call, the change tracked on the context would be discarded when the
                // context is disposed.
                context.SaveChanges();
            }
        }

        public static string CompanyName
        {
            get { return GetSetting("Company Name"); }
            set { SaveSetting("Company Name", value); }
        }

        public static string CompanyAddress
        {
            get { return GetSetting("Company Address"); }
            set { SaveSetting("Company Address", value); }
        }

        public static string CompanyPhone
        {
            get { return GetSetting("Company Phone"); }
            set { SaveSetting("Company Phone", value); }
        }

        public static string CompanyEmail
        {
            get { return GetSetting("Company Email"); }
            set { SaveSetting("Company Email", value); }
        }

        public static string CompanyVatNumber
        {
            get { return GetSetting("Company VAT Number"); }
            set { SaveSetting("Company VAT Number", value); }
        }

        public static string WebServiceUrl
        {
            // WebServiceUrl is the only property here that passes its own default; every other
            // getter falls back to string.Empty.
            get { return GetSetting("Web Service Url", "http://app-server.example"); }
            set { SaveSetting("Web Service Url", value); }
        }

        public static string ServiceUrl
        {
            get { return GetSetting("Service Url"); }
            set { SaveSetting("Service Url", value); }
        }

        public static string EmailSubjectCountReconIssue
        {
            get { return GetSetting("Email-Subject: CountRecon Issue"); }
            set { SaveSetting("Email-Subject: CountRecon Issue", value); }
        }

        public static string EmailBodyCountReconIssue
        {
            get { return GetSetting("Email-Body: CountRecon Issue"); }
            set { SaveSetting("Email-Body: CountRecon Issue", value); }
        }

        public static string EmailSubjectCondemnIssue
        {
            get { return GetSetting("Email-Subject: Condemn Issue"); }
            set { SaveSetting("Email-Subject: Condemn Issue", value); }
        }

        public static string EmailBodyCondemnIssue
        {
            get { return GetSetting("Email-Body: Condemn Issue"); }
            set { SaveSetting("Email-Body: Condemn Issue", value); }
        }
    }
}
