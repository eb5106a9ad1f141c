/*
 * Supplies user-facing text that varies by product: every public property reads the configured
 * product name through GetProductName and returns the same-named member from GuiFor, GuiFaw or
 * GuiAdm. In each switch the first case literal selects GuiFor and the second selects GuiFaw, and
 * any other value, including null, falls to GuiAdm. Nothing is kept here, so each read consults
 * the settings again and a changed product name takes effect on the next access. Adding a text
 * means adding a matching member to all three sources and a property that repeats the same
 * three-way switch.
 */
using System.Windows.Forms;

using TeldaLin.Assist.Core;
using TeldaLin.Assist.Client.Utilities;

namespace Addon.Administration
{
    public static class AdminGuiFactory
    {
        /// <summary>
        /// Despite its name this is a read-only property, not a method. It returns
        /// AdmSettings.Default.ProductName unchanged on every read, with no trimming or caching, so
        /// every switch below compares against exactly what the settings hold.
        /// </summary>
        public static string GetProductName
        {
            get
            {
                return AdmSettings.Default.ProductName;
            }
        }

        /// <summary>
        /// Each property follows one pattern: switch on the product name, return GuiFor's text for
        /// the first literal and GuiFaw's for the second, and return GuiAdm's otherwise. For
        /// example, a product name equal to the second literal returns
        /// GuiFaw.AppDataShareDescription, while an empty string returns
        /// GuiAdm.AppDataShareDescription.
        /// </summary>
        public static string AppDataShareDescription
        {
            get
            {
                // A C# string switch matches by exact ordinal equality, so a name that differs
                // only in letter case, has a trailing space or spells the ö as a decomposed
                // character selects the default branch rather than either product case.
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.AppDataShareDescription;
                    case "Galbemex Fakturering":
                        return GuiFaw.AppDataShareDescription;
                    default:
                        return GuiAdm.AppDataShareDescription;
                }
            }
        }
        /// <summary>
        /// Pairs with the description above: both switch on the same literals, so for any product
        /// name the share name and its description come from the same source.
        /// </summary>
        public static string AppDataShareName
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.AppDataShareName;
                    case "Galbemex Fakturering":
                        return GuiFaw.AppDataShareName;
                    default:
                        return GuiAdm.AppDataShareName;
                }
            }
        }

        /// <summary>
        /// The FinishText properties use the same selection. Keeping their case literals identical
        /// across properties is what makes a single product name draw all its texts from one
        /// source.
        /// </summary>
        public static string FinishTextInvalidInstance
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.FinishTextInvalidInstance;
                    case "Galbemex Fakturering":
                        return GuiFaw.FinishTextInvalidInstance;
                    default:
                        return GuiAdm.FinishTextInvalidInstance;
                }
            }
        }
        public static string FinishTextInvalidSqlServerVersion
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.FinishTextInvalidSqlServerVersion;
                    case "Galbemex Fakturering":
                        return GuiFaw.FinishTextInvalidSqlServerVersion;
                    default:
                        return GuiAdm.FinishTextInvalidSqlServerVersion;
                }
            }
        }
        /// <summary>
        /// Each of these reaches its value only through GetProductName, so tests can steer the
        /// chosen source by changing the ProductName setting alone.
        /// </summary>
        public static string FinishTextUnsupportedSqlEdition
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.FinishTextUnsupportedSqlEdition;
                    case "Galbemex Fakturering":
                        return GuiFaw.FinishTextUnsupportedSqlEdition;
                    default:
                        return GuiAdm.FinishTextUnsupportedSqlEdition;
                }
            }
        }
        public static string FinishTextUserEqualsMachineName
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.FinishTextUserEqualsMachineName;
                    case "Galbemex Fakturering":
                        return GuiFaw.FinishTextUserEqualsMachineName;
                    default:
                        return GuiAdm.FinishTextUserEqualsMachineName;
                }
            }
        }

        /// <summary>
        /// The Section properties repeat the selection once per section. A new product literal must
        /// be added to every switch here, or that product gets GuiAdm text for any property where
        /// it was left out.
        /// </summary>
        public static string SectionBaseTest
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.SectionBaseTest;
                    case "Galbemex Fakturering":
                        return GuiFaw.SectionBaseTest;
                    default:
                        return GuiAdm.SectionBaseTest;
                }
            }
        }
        public static string SectionCOMServer
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.SectionCOMServer;
                    case "Galbemex Fakturering":
                        return GuiFaw.SectionCOMServer;
                    default:
                        return GuiAdm.SectionCOMServer;
                }
            }
        }
        /// <summary>
        /// Like every property here, this does one settings read per call, so code that reads many
        /// of these properties reads the product name once per property.
        /// </summary>
        public static string SectionDatabase
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.SectionDatabase;
                    case "Galbemex Fakturering":
                        return GuiFaw.SectionDatabase;
                    default:
                        return GuiAdm.SectionDatabase;
                }
            }
        }
        public static string SectionFile
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.SectionFile;
                    case "Galbemex Fakturering":
                        return GuiFaw.SectionFile;
                    default:
                        return GuiAdm.SectionFile;
                }
            }
        }
        public static string SectionFinishConfiguration
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.SectionFinishConfiguration;
                    case "Galbemex Fakturering":
                        return GuiFaw.SectionFinishConfiguration;
                    default:
                        return GuiAdm.SectionFinishConfiguration;
                }
            }
        }
        public static string SectionNetwork
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.SectionNetwork;
                    case "Galbemex Fakturering":
                        return GuiFaw.SectionNetwork;
                    default:
                        return GuiAdm.SectionNetwork;
                }
            }
        }
        public static string SectionRepair
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.SectionRepair;
                    case "Galbemex Fakturering":
                        return GuiFaw.SectionRepair;
                    default:
                        return GuiAdm.SectionRepair;
                }
            }
        }


        /// <summary>
        /// Messages are resolved when they are read, so a caller that stores the returned string
        /// keeps the text for the product name that was current at that moment.
        /// </summary>
        public static string DetectRebootNeededMessage
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.DetectRebootNeededMessage;
                    case "Galbemex Fakturering":
                        return GuiFaw.DetectRebootNeededMessage;
                    default:
                        return GuiAdm.DetectRebootNeededMessage;
                }
            }
        }

        public static string DatabaseUpgradeCompProblemMessage
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.DatabaseUpgradeCompProblemMessage;
                    case "Galbemex Fakturering":
                        return GuiFaw.DatabaseUpgradeCompProblemMessage;
                    default:
                        return GuiAdm.DatabaseUpgradeCompProblemMessage;
                }
            }
        }

        /// <summary>
        /// A null product name is not an error here: it matches neither case and yields
        /// GuiAdm.DataCollectionApprovalMessage.
        /// </summary>
        public static string DataCollectionApprovalMessage
        {
            get
            {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.DataCollectionApprovalMessage;
                    case "Galbemex Fakturering":
                        return GuiFaw.DataCollectionApprovalMessage;
                    default:
                        return GuiAdm.DataCollectionApprovalMessage;
                }
            }
        }

        /// <summary>
        /// The last three properties put their opening braces on the same line but behave
        /// identically to those above.
        /// </summary>
        public static string SectionSqlBackupDelete {
            get {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.SectionSqlBackupDelete;
                    case "Galbemex Fakturering":
                        return GuiFaw.SectionSqlBackupDelete;
                    default:
                        return GuiAdm.SectionSqlBackupDelete;
                }
            }
        }
        public static string TaskNameSqlBackupDelete {
            get {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.TaskNameSqlBackupDelete;
                    case "Galbemex Fakturering":
                        return GuiFaw.TaskNameSqlBackupDelete;
                    default:
                        return GuiAdm.TaskNameSqlBackupDelete;
                }
            }
        }
        
        /// <summary>
        /// Whatever GuiFor, GuiFaw or GuiAdm return, including null, is passed to the caller
        /// unchanged.
        /// </summary>
        public static string DatabaseUpgradeMessage {
            get {
                switch (GetProductName)
                {
                    case "Galbemex Förening":
                        return GuiFor.DatabaseUpgradeMessage;
                    case "Galbemex Fakturering":
                        return GuiFaw.DatabaseUpgradeMessage;
                    default:
                        return GuiAdm.DatabaseUpgradeMessage;
                }

            }
        }
    }
}
