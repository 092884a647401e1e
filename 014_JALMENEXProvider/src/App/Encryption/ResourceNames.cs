namespace App.Encryption
{
    /// <summary>
    /// Holds the decoded resource texts. Every field is filled once, in declaration order, the
    /// first time any member is touched.
    /// </summary>
    internal class ResourceNames
    {
        /// <summary>
        /// The private constructor prevents instances; only the static fields are meant to be used.
        /// </summary>
        private ResourceNames()
        {
        }

        /// <summary>
        /// Each field's index maps to decoder number index plus 205. For example, 01 uses 206, 10
        /// uses 215, and 61 uses 266. Inserting or reordering a field without keeping this offset
        /// pairs a name with the wrong text. These fields are not readonly, so any code in the
        /// assembly can reassign them after initialisation.
        /// </summary>
        internal static string ResourceText01 = StringResources.DecodeText206();
        internal static string ResourceText02 = StringResources.DecodeText207();
        internal static string ResourceText03 = StringResources.DecodeText208();
        internal static string ResourceText04 = StringResources.DecodeText209();
        internal static string ResourceText05 = StringResources.DecodeText210();
        internal static string ResourceText06 = StringResources.DecodeText211();
        internal static string ResourceText07 = StringResources.DecodeText212();
        internal static string ResourceText08 = StringResources.DecodeText213();
        internal static string ResourceText09 = StringResources.DecodeText214();
        internal static string ResourceText10 = StringResources.DecodeText215();
        internal static string ResourceText11 = StringResources.DecodeText216();
        internal static string ResourceText12 = StringResources.DecodeText217();
        internal static string ResourceText13 = StringResources.DecodeText218();
        internal static string ResourceText14 = StringResources.DecodeText219();
        internal static string ResourceText15 = StringResources.DecodeText220();
        internal static string ResourceText16 = StringResources.DecodeText221();
        internal static string ResourceText17 = StringResources.DecodeText222();
        internal static string ResourceText18 = StringResources.DecodeText223();
        internal static string ResourceText19 = StringResources.DecodeText224();
        internal static string ResourceText20 = StringResources.DecodeText225();
        internal static string ResourceText21 = StringResources.DecodeText226();
        internal static string ResourceText22 = StringResources.DecodeText227();
        internal static string ResourceText23 = StringResources.DecodeText228();
        internal static string ResourceText24 = StringResources.DecodeText229();
        internal static string ResourceText25 = StringResources.DecodeText230();
        internal static string ResourceText26 = StringResources.DecodeText231();
        internal static string ResourceText27 = StringResources.DecodeText232();
        internal static string ResourceText28 = StringResources.DecodeText233();
        internal static string ResourceText29 = StringResources.DecodeText234();
        internal static string ResourceText30 = StringResources.DecodeText235();
        internal static string ResourceText31 = StringResources.DecodeText236();
        internal static string ResourceText32 = StringResources.DecodeText237();
        internal static string ResourceText33 = StringResources.DecodeText238();
        internal static string ResourceText34 = StringResources.DecodeText239();
        internal static string ResourceText35 = StringResources.DecodeText240();
        internal static string ResourceText36 = StringResources.DecodeText241();
        internal static string ResourceText37 = StringResources.DecodeText242();
        internal static string ResourceText38 = StringResources.DecodeText243();
        internal static string ResourceText39 = StringResources.DecodeText244();
        internal static string ResourceText40 = StringResources.DecodeText245();
        internal static string ResourceText41 = StringResources.DecodeText246();
        internal static string ResourceText42 = StringResources.DecodeText247();
        internal static string ResourceText43 = StringResources.DecodeText248();
        internal static string ResourceText44 = StringResources.DecodeText249();
        internal static string ResourceText45 = StringResources.DecodeText250();
        internal static string ResourceText46 = StringResources.DecodeText251();
        internal static string ResourceText47 = StringResources.DecodeText252();
        internal static string ResourceText48 = StringResources.DecodeText253();
        internal static string ResourceText49 = StringResources.DecodeText254();
        internal static string ResourceText50 = StringResources.DecodeText255();
        internal static string ResourceText51 = StringResources.DecodeText256();
        internal static string ResourceText52 = StringResources.DecodeText257();
        internal static string ResourceText53 = StringResources.DecodeText258();
        internal static string ResourceText54 = StringResources.DecodeText259();
        internal static string ResourceText55 = StringResources.DecodeText260();
        internal static string ResourceText56 = StringResources.DecodeText261();
        internal static string ResourceText57 = StringResources.DecodeText262();
        internal static string ResourceText58 = StringResources.DecodeText263();
        internal static string ResourceText59 = StringResources.DecodeText264();
        internal static string ResourceText60 = StringResources.DecodeText265();
        internal static string ResourceText61 = StringResources.DecodeText266();
    }
}
