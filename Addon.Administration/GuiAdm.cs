/*
 * Exposes localized strings from the "Addon.Administration.GuiAdm" resource set in this assembly
 * as static read-only properties, one per resource key. A single ResourceManager is created on
 * first use and cached in a static field. Every property calls GetString through it with the
 * Culture value, so setting Culture once changes which satellite resources all later lookups read.
 * GuiFaw and GuiFor expose the same key names over their own resource sets.
 */
namespace Addon.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class GuiAdm {
        
        /// <summary>
        /// Null until ResourceManager is first read; after that it keeps the same instance for the
        /// life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, in which case each GetString call uses the current thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so no instance is needed to read a string.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GuiAdm() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name; if it does not, lookups
                    // throw MissingManifestResourceException instead of returning a string.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Addon.Administration.GuiAdm", typeof(GuiAdm).Assembly);
                    resourceMan = temp;
                }
                // Later reads return the cached instance without creating another one.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Affects every property of this class, but neither the thread's UI culture nor the
            // other resource classes.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// GetString returns null when the key is found neither in the chosen culture nor in its
        /// fallbacks, and throws InvalidOperationException if the resource under the key is not a
        /// string.
        /// </summary>
        internal static string AppDataShareDescription {
            get {
                return ResourceManager.GetString("AppDataShareDescription", resourceCulture);
            }
        }
        
        internal static string AppDataShareName {
            get {
                return ResourceManager.GetString("AppDataShareName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key lookup is case-sensitive because IgnoreCase keeps its default of false, so renaming
        /// an entry in the resources without changing this string breaks the lookup.
        /// </summary>
        internal static string DatabaseUpgradeCompProblemMessage {
            get {
                return ResourceManager.GetString("DatabaseUpgradeCompProblemMessage", resourceCulture);
            }
        }
        
        internal static string DatabaseUpgradeMessage {
            get {
                return ResourceManager.GetString("DatabaseUpgradeMessage", resourceCulture);
            }
        }
        
        internal static string DataCollectionApprovalMessage {
            get {
                return ResourceManager.GetString("DataCollectionApprovalMessage", resourceCulture);
            }
        }
        
        internal static string DetectRebootNeededMessage {
            get {
                return ResourceManager.GetString("DetectRebootNeededMessage", resourceCulture);
            }
        }
        
        internal static string FinishTextInvalidInstance {
            get {
                return ResourceManager.GetString("FinishTextInvalidInstance", resourceCulture);
            }
        }
        
        internal static string FinishTextInvalidSqlServerVersion {
            get {
                return ResourceManager.GetString("FinishTextInvalidSqlServerVersion", resourceCulture);
            }
        }
        
        internal static string FinishTextUnsupportedSqlEdition {
            get {
                return ResourceManager.GetString("FinishTextUnsupportedSqlEdition", resourceCulture);
            }
        }
        
        internal static string FinishTextUserEqualsMachineName {
            get {
                return ResourceManager.GetString("FinishTextUserEqualsMachineName", resourceCulture);
            }
        }
        
        internal static string SectionBaseTest {
            get {
                return ResourceManager.GetString("SectionBaseTest", resourceCulture);
            }
        }
        
        internal static string SectionCOMServer {
            get {
                return ResourceManager.GetString("SectionCOMServer", resourceCulture);
            }
        }
        
        internal static string SectionDatabase {
            get {
                return ResourceManager.GetString("SectionDatabase", resourceCulture);
            }
        }
        
        internal static string SectionFile {
            get {
                return ResourceManager.GetString("SectionFile", resourceCulture);
            }
        }
        
        internal static string SectionFinishConfiguration {
            get {
                return ResourceManager.GetString("SectionFinishConfiguration", resourceCulture);
            }
        }
        
        internal static string SectionNetwork {
            get {
                return ResourceManager.GetString("SectionNetwork", resourceCulture);
            }
        }
        
        internal static string SectionRepair {
            get {
                return ResourceManager.GetString("SectionRepair", resourceCulture);
            }
        }
        
        internal static string SectionSqlBackupDelete {
            get {
                return ResourceManager.GetString("SectionSqlBackupDelete", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, each read does a fresh lookup; this class keeps no copy of the
        /// result.
        /// </summary>
        internal static string TaskNameSqlBackupDelete {
            get {
                return ResourceManager.GetString("TaskNameSqlBackupDelete", resourceCulture);
            }
        }
    }
}
