/*
 * Builds BaseIssue records that describe installation and administration problems with Swedish
 * user-facing text. CreateIssue takes an AdminIssueType, sets the product ID, and chooses a
 * severity plus a title, description and solution for that type. It then copies the enum's numeric
 * value into Id and appends the caller's occurrence code and any optional detail lines. The issue
 * next passes through InsertDynamicText, which swaps placeholder tokens for wording that depends
 * on GlobalState.Instance.ProductTitle. Finally one log line is written at a level that follows
 * the severity, and the same instance is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldaLin.Assist.Core;
using TeldaLin.Assist.Client.Utilities;

namespace Addon.Administration
{
    public static class AdminIssueFactory
    {
        /// <summary>
        /// The explicit numbers are more than labels: CreateIssue converts them into the issue's
        /// Id, so renumbering a member changes the Id reported for it. The sequence skips 103 and
        /// 113, and no member has those values.
        /// </summary>
        public enum AdminIssueType
        {
            AppDataFolderMismatchWarning = 100,
            RestoreFailedDirNotExistError = 101,
            AppPathsNotFoundWarning = 102,
            AdmInfoVersionError = 104,
            CreateSupportFileError = 105,
            AdmInfoPathNotFoundError = 106,
            ModifyWriteRegistryError = 107,
            RestoreFailedAccesPermissionError = 108,
            RestoreFailedShareError = 109,
            FailedShareError = 110,
            AdmInfoNotFoundError = 111,
            OtherShareExistWarning = 112,
            UnexplainedError = 114,
            InvalidInstanceName = 115,
            UserNameEqualsMachineName = 116,
            InvalidSqlServerEdition = 117,
            DatabaseBackupError = 118,
            DatabaseFilesMoved = 119,
            RestoreOvnbolDatabasesFail = 120,
            DataCollectionDisapproved = 121,
            ConnectedAccountSSOChanged = 122
        }

        /// <summary>
        /// Overload that passes null details, so the issue gets its occurrence code but no detail
        /// lines.
        /// </summary>
        public static BaseIssue CreateIssue(AdminIssueType issueType, int occurenceCode)
        {
            return CreateIssue(issueType, occurenceCode, null);
        }

        /// <summary>
        /// Each call builds and returns a fresh BaseIssue, so repeated calls with the same type
        /// give separate objects. The occurrence code is stored as given in SubIDs, separate from
        /// the Id derived from the type. details may be null; when it is given, its entries are
        /// appended in order to DetailsList.
        /// </summary>
        public static BaseIssue CreateIssue(AdminIssueType issueType, int occurenceCode, List<string> details)
        {
            BaseIssue adminIssue = new BaseIssue();

            // Every issue from here carries IssueProductId.ADM whatever the configured product is.
            // The wording is adapted by InsertDynamicText, not by the product ID.
            adminIssue.ProductId = IssueProductId.ADM;

            // Every AdminIssueType member has a case below. A value outside the enum, for example
            // (AdminIssueType)103, matches none of them and keeps whatever Severity, Title,
            // Description and Solution the BaseIssue constructor set, yet it still gets Id 103.
            switch (issueType)
            {
                // The severity set in each case drives the log level chosen after this switch, so
                // changing a case from Warning to Error also moves its log line from LogWarning to
                // LogError.
                case AdminIssueType.AppDataFolderMismatchWarning:
                    adminIssue.Severity = IssueSeverity.Warning;
                    adminIssue.Title = "Programmet körs inte från korrekt ställe";
                    adminIssue.Description = "Någon eller några av programmets filer ligger på ett annat ställe än vad som framgår av Windows-registret. " +
                                               "Denna situation kan uppstå exempelvis när programmets filer manuellt har flyttats till ett annat ställe " +
                                               "än det de ursprungligen har installerats till. När placeringarna inte stämmer överens kan det uppstå problem, " +
                                               "exempelvis vid en programuppdatering.";
                    adminIssue.Solution = "Vi rekommenderar att du avinstallerar programmet och genomför installationen på nytt så att Windows-registret kan " +
                                            "uppdateras med korrekt information angående filernas placering.";
                    break;

                case AdminIssueType.RestoreFailedDirNotExistError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Korrigeringen av behörighetsinställningar kunde inte genomföras";
                    adminIssue.Description = "Det gick inte att lägga till den rekommenderade behörighetsinställningen på katalogen. " +
                                            "Katalogen kunde inte hittas.";
                    // This solution holds the <companies> token, the only token in this switch
                    // that InsertDynamicText replaces. It becomes a plural noun chosen from the
                    // product title.
                    adminIssue.Solution = "Vi rekommenderar en ominstallation av programmet så att Windows-registret uppdateras med korrekta uppgifter angående " +
                                            "placeringen av programmets kataloger och filer. Ta en säkerhetskopia på dina <companies>, samt en " +
                                            "systemsäkerhetskopia, avinstallera programmet och installera det igen på nytt.";
                    break;

                case AdminIssueType.AppPathsNotFoundWarning:
                    adminIssue.Severity = IssueSeverity.Warning;
                    adminIssue.Title = "Information om programmet saknas i Windows-registret";
                    adminIssue.Description = "Ingen information om programmet har kunnat hittas i Windows-registret. " +
                                                "Det betyder att programmet är installerat på ett felaktigt sätt och bör installeras om.";
                    adminIssue.Solution = "Avinstallera programmet och installera det på nytt så att Windows-registret kan uppdateras med korrekt information om programmet.";
                    break;

                case AdminIssueType.AdmInfoVersionError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Uppgifter angående programversion saknas";
                    adminIssue.Description = "Viktiga uppgifter angående versionen av ditt program saknas eller är felaktiga. Det betyder att programmet " +
                                               "är installerat på ett felaktigt sätt och bör installeras om för att kunna fungera korrekt.";
                    adminIssue.Solution = "Avinstallera programmet och installera det på nytt så att uppgifterna angående programversion kan uppdateras.";
                    break;

                case AdminIssueType.CreateSupportFileError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Supportfilen gick inte att skapa";
                    adminIssue.Description = "Det har inte gått att samla all information som behövs för att skapa supportfilen. " +
                                                "Det kan bero på att den inloggade Windows-användaren inte har administratörsrättigheter " +
                                                "på datorn.";
                    adminIssue.Solution = "Använd ett användarkonto som ger administratörsrättigheter. Försök på nytt att skapa en supportfil.";
                    break;

                // AdmInfoVersionError and AdmInfoPathNotFoundError share the same description and
                // solution and differ only in title and Id, so callers can tell them apart only
                // through Id or Title.
                case AdminIssueType.AdmInfoPathNotFoundError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Information angående programversion saknas";
                    adminIssue.Description = "Viktiga uppgifter angående versionen av ditt program saknas eller är felaktiga. Det betyder att programmet " +
                                               "är installerat på ett felaktigt sätt och bör installeras om för att kunna fungera korrekt.";
                    adminIssue.Solution = "Avinstallera programmet och installera det på nytt så att uppgifterna angående programversion kan uppdateras.";
                    break;

                case AdminIssueType.ModifyWriteRegistryError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Windows-registret har inte uppdaterats";
                    adminIssue.Description = "Windows-registret har inte uppdaterats med information om den nya sökvägen för programmets Gemensamma filer. Detta kan innebära att viktiga programfiler " +
                                                "inte kan hittas under programkörning, samt kan orsaka problem vid nästa programuppdatering.";
                    adminIssue.Solution = "För att säkerställa att Windows-registret innehåller korrekt information angående placeringen av programmets " +
                                            "filer, bör du avinstallera programmet och installera om det på nytt.";
                    break;

                // This case and the next two use the identical solution text, so changing the
                // advice means editing it in all three places.
                case AdminIssueType.RestoreFailedAccesPermissionError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Misslyckades att korrigera behörighetsinställningarna för katalogen med programdata";
                    adminIssue.Description = "Det gick inte att lägga till den rekommenderade behörighetsinställningen på katalogen. " +
                                                "Det kan bero på att den inloggade Windows-användaren inte har administratörsrättigheter " +
                                                "på datorn.";
                    adminIssue.Solution = "Använd ett användarkonto som ger administratörsrättigheter. Gå sedan tillbaka till Kontrollpanelen för " +
                                            "att ändra det installerade programmet. Välj alternativet Behörighet i programmets installationsguide.";
                    break;

                case AdminIssueType.RestoreFailedShareError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Misslyckades att korrigera utdelningsinställningarna av katalogen med programdata";
                    adminIssue.Description = "Det gick inte att lägga till den rekommenderade behörighetsinställningen på katalogens utdelning. " +
                                                "Det kan bero på att den inloggade Windows-användaren inte har administratörsrättigheter " +
                                                "på datorn.";
                    adminIssue.Solution = "Använd ett användarkonto som ger administratörsrättigheter. Gå sedan tillbaka till Kontrollpanelen för " +
                                            "att ändra det installerade programmet. Välj alternativet Behörighet i programmets installationsguide.";
                    break;

                case AdminIssueType.FailedShareError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Misslyckades att säkerställa utdelningen av katalogen med programdata";
                    adminIssue.Description = "Det gick inte att lägga till den rekommenderade behörighetsinställningen på katalogens utdelning. Det kan bero på att " +
                                                "den inloggade Windows-användaren inte har administratörsrättigheter " +
                                                "på datorn.";
                    adminIssue.Solution = "Använd ett användarkonto som ger administratörsrättigheter. Gå sedan tillbaka till Kontrollpanelen för " +
                                            "att ändra det installerade programmet. Välj alternativet Behörighet i programmets installationsguide.";
                    break;

                case AdminIssueType.AdmInfoNotFoundError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Programmets Gemensamma filer-katalog kan inte hittas";
                    adminIssue.Description = "Informationen i Windows-registret, angående placeringen av programmets Gemensamma filer-katalog, " +
                                                "stämmer inte. Programmet kommer inte att kunna startas på ett korrekt sätt.";
                    adminIssue.Solution = "Du får möjlighet att bläddra efter Gemensamma filer-katalogen när du startar programmet. Informationen i " +
                                            "Windows-registret kommer då att uppdateras. Om problem kvarstår kan det vara nödvändigt med en ominstallation.";
                    break;

                case AdminIssueType.OtherShareExistWarning:
                    adminIssue.Severity = IssueSeverity.Warning;
                    adminIssue.Title = "Det kan finnas nätverksutdelningar som inte är aktuella";
                    adminIssue.Description = "Det finns en katalog på datorn som är utdelad i nätverk och som använder programmets standardresursnamn <share_name>. " +
                                                "Den utdelade katalogen är inte den som används av nuvarande installation, enligt informationen i Windows-registret. Det kan betyda att de " +
                                                "filer som gjorts tillgängliga för andra datorer i nätverket, inte är aktuella.";
                    adminIssue.Solution = "Kontrollera de existerande utdelningarna på datorn. Det kan vara lämpligt att ta bort gamla utdelningar på " +
                                            "kataloger som inte längre ska användas av programmet.";
                    break;

                case AdminIssueType.UnexplainedError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Installationen misslyckades";
                    adminIssue.Description = "Ett oväntat fel inträffade under installationen.";
                    adminIssue.Solution = "Var god kontakta Galbemex Branelia support.";
                    break;

                case AdminIssueType.InvalidInstanceName:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Ogiltlig databasinstans";
                    adminIssue.Description = "Installationen av Galbemex Administration har upptäckt en ogiltlig databasinstans. Galbemex Administration " +
                                            "fungerar inte med den instansen.";
                    adminIssue.Solution = "Var god kontakta Galbemex Branelia support.";
                    break;

                // UserNameEqualsMachineName is a warning rather than an error, so it is logged
                // through LogWarning.
                case AdminIssueType.UserNameEqualsMachineName:
                    adminIssue.Severity = IssueSeverity.Warning;
                    adminIssue.Title = "Felaktigt användarnamn eller datornamn";
                    adminIssue.Description = "Användarnamnet är identiskt med datornamnet. " +
                                            "Det kan orsaka problem med databasen.";
                    adminIssue.Solution = "Var god kontakta Galbemex Branelia support";
                    break;

                case AdminIssueType.InvalidSqlServerEdition:
                                       adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Felaktig variant av SQL Server";
                    adminIssue.Description = "Installationen av Galbemex Administration har upptäckt en ogiltlig variant av SQL Server. Galbemex Administration " +
                                            "fungerar inte med den variant av SQL Server som finns installerad.";
                    adminIssue.Solution = "Var god kontakta Galbemex Branelia för mer information.";
                    break;

                case AdminIssueType.DatabaseBackupError:
                    adminIssue.Severity = IssueSeverity.Error;
                    adminIssue.Title = "Backup av databaser misslyckades";
                    adminIssue.Description = "Backup av databaser från SQL Server misslyckades.";
                    adminIssue.Solution = "Var god kontakta Galbemex Branelia support.";
                    break;

                case AdminIssueType.DatabaseFilesMoved:
                    adminIssue.Severity = IssueSeverity.Information;
                    adminIssue.Title = "Databasfiler är flyttade";
                    // The $ prefix on these strings has no placeholders, so they are fixed text,
                    // and any literal brace added here would need doubling. The folder path is
                    // written out with escaped backslashes and is not derived from the machine.
                    adminIssue.Description = $"Eftersom databasen har uppgraderats har databasfilerna flyttats. De finns numera i mappen \"ProgramData\\Galbemex\\Shared data\\MSSQL12.GALBEMEX\\MSSQL\\DATA\\\". " +
                                             $"Om du har en automatisk backuphantering kan denna behöva justeras.";
                    adminIssue.Solution = $"Om du har en automatisk backuphantering kan den behöva justeras så den inkluderar databasfilerna.";
                    break;

                case AdminIssueType.RestoreOvnbolDatabasesFail:
                    adminIssue.Severity = IssueSeverity.Warning;
                    adminIssue.Title = "Installation av övningsbolag misslyckades.";
                    adminIssue.Description = $"Installationen av övningsbolagen misslyckades. Detta behöver inte vara ett problem.";
                    adminIssue.Solution = $"Kontakta Galbemex Branelia support.";
                    break;

                // DataCollectionDisapproved has Information severity, so it is logged through the
                // default branch of the severity switch below.
                case AdminIssueType.DataCollectionDisapproved:
                    adminIssue.Severity = IssueSeverity.Information;
                    adminIssue.Title = "Supportfilen kunde inte skapas.";
                    adminIssue.Description = $"Insamlingen av information till supportfilen godkändes inte av användaren.";
                    adminIssue.Solution = $"För att skapa en supportfil, starta Galbemex Assist, välj \"Skapa supportfil\" och godkänn insamling av information.";
                    break;

                case AdminIssueType.ConnectedAccountSSOChanged:
                    adminIssue.Severity = IssueSeverity.Information;
                    adminIssue.Title = "Registervärde ConnectedAccountSSO ändrades.";
                    // These are also $ strings with no placeholders; the registry value and the
                    // advisory reference are fixed text.
                    adminIssue.Description = $"Eftersom programmet installeras i närverksmiljö utan Active Directory har registervärdet ConnectedAccountSSO ändrats till 1 för att säkerställa åtkomst.";
                    adminIssue.Solution = $"Se Microsoft Security Advisory ADV170014.";
                    break;
            }

            // Id mirrors the enum number: for example, InvalidSqlServerEdition gives 117 and
            // DatabaseFilesMoved gives 119.
            adminIssue.Id = Convert.ToInt32(issueType);
            // One occurrence code is appended per call.
            adminIssue.SubIDs.Add(occurenceCode);
            // A null details list is skipped rather than passed to AddRange; an empty list adds
            // nothing.
            if (details != null)
            {
                adminIssue.DetailsList.AddRange(details);
            }
            // This runs after all text is set, so placeholders are resolved before the issue is
            // logged or returned. It changes the instance it is given and returns that same
            // instance.
            adminIssue = InsertDynamicText(adminIssue);

            // Error logs through LogError and Warning through LogWarning; every branch writes the
            // same message, built from GetIdText.
            switch (adminIssue.Severity)
            {
                case IssueSeverity.Error:
                    Logger.LogError("Issue {0} created.", adminIssue.GetIdText());
                    break;
                case IssueSeverity.Warning:
                    Logger.LogWarning("Issue {0} created.", adminIssue.GetIdText());
                    break;
                default:
                    // Any other severity, such as Information, is compared numerically with
                    // Warning: values that order below it log as info, and values above it log as
                    // warning.
                    if (adminIssue.Severity < IssueSeverity.Warning)
                    {
                        Logger.LogInfo("Issue {0} created.", adminIssue.GetIdText());
                    }
                    else
                    {
                        Logger.LogWarning("Issue {0} created.", adminIssue.GetIdText());
                    }
                    break;
            }

            return adminIssue;
        }

        /// <summary>
        /// Replaces placeholder tokens in Title, Description and Solution in six independent try
        /// blocks: &lt;producttitle&gt; first, then the noun tokens &lt;Company&gt;,
        /// &lt;company&gt;, &lt;the_company&gt;, &lt;companies&gt; and &lt;the_companies&gt;. Each
        /// block catches and logs its own exception, so a failure (for example a null field or a
        /// null GlobalState.Instance) stops only that block's remaining replacements and the later
        /// blocks still run. String.Contains and String.Replace compare ordinally and
        /// case-sensitively, which is why &lt;Company&gt; and &lt;company&gt; are separate tokens
        /// that give capitalised and lower-case words.
        /// </summary>
        private static BaseIssue InsertDynamicText(BaseIssue issue)
        {
            try
            {
                // The Contains checks only skip work, since Replace alone would leave text without
                // the token unchanged. Because this block runs first, a product title that itself
                // contained one of the later tokens would then be replaced by those blocks.
                if (issue.Title.Contains("<producttitle>"))
                {
                    // If ProductTitle is null, Replace treats it as an empty replacement and
                    // removes the token instead of throwing.
                    issue.Title = issue.Title.Replace("<producttitle>", GlobalState.Instance.ProductTitle);
                }

                if (issue.Description.Contains("<producttitle>"))
                {
                    issue.Description = issue.Description.Replace("<producttitle>", GlobalState.Instance.ProductTitle);
                }

                if (issue.Solution.Contains("<producttitle>"))
                {
                    issue.Solution = issue.Solution.Replace("<producttitle>", GlobalState.Instance.ProductTitle);
                }
            }
            catch (Exception exc)
            {
                // The log prefix names CommonIssueFactory rather than this class, so these entries
                // appear under that name in the log.
                Logger.LogError("CommonIssueFactory: Exception inserting <producttitle> into issue description.\n{0}", exc.ToString());
            }

            try
            {
                // Capitalised singular form. A product title containing "Förening" turns <Company>
                // into "Förening", and any other title gives "Företag". The test is
                // case-sensitive, so a title with a lower-case "förening" keeps "Företag". A null
                // ProductTitle throws here and leaves the token in place.
                string company = "Företag";
                if (GlobalState.Instance.ProductTitle.Contains("Förening"))
                {
                    company = "Förening";
                }

                // <Company> differs from <company> only in case, and because Replace is
                // case-sensitive this block never touches the lower-case token handled in the next
                // block.
                if (issue.Title.Contains("<Company>"))
                {
                    issue.Title = issue.Title.Replace("<Company>", company);
                }
                
                if (issue.Description.Contains("<Company>"))
                {
                    issue.Description = issue.Description.Replace("<Company>", company);
                }

                if (issue.Solution.Contains("<Company>"))
                {
                    issue.Solution = issue.Solution.Replace("<Company>", company);
                }
            }
            catch (Exception exc)
            {
                Logger.LogError("CommonIssueFactory: Exception inserting <Company> into issue description.\n{0}", exc.ToString());
            }


            try
            {
                // Lower-case indefinite singular: "förening" or "företag", chosen by the same
                // product title test as above.
                string company = "företag";
                if (GlobalState.Instance.ProductTitle.Contains("Förening"))
                {
                    company = "förening";
                }

                if (issue.Title.Contains("<company>"))
                {
                    issue.Title = issue.Title.Replace("<company>", company);
                }

                if (issue.Description.Contains("<company>"))
                {
                    issue.Description = issue.Description.Replace("<company>", company);
                }

                if (issue.Solution.Contains("<company>"))
                {
                    issue.Solution = issue.Solution.Replace("<company>", company);
                }
            }
            catch (Exception exc)
            {
                Logger.LogError("CommonIssueFactory: Exception inserting <company> into issue description.\n{0}", exc.ToString());
            }

            try
            {
                // Definite singular: "föreningen" or "företaget". The earlier <company>
                // replacement cannot reach this token, because "<company>" is not a substring of
                // "<the_company>": there the < is followed by "the_".
                string company = "företaget";
                if (GlobalState.Instance.ProductTitle.Contains("Förening"))
                {
                    company = "föreningen";
                }

                if (issue.Title.Contains("<the_company>"))
                {
                    issue.Title = issue.Title.Replace("<the_company>", company);
                }

                if (issue.Description.Contains("<the_company>"))
                {
                    issue.Description = issue.Description.Replace("<the_company>", company);
                }

                if (issue.Solution.Contains("<the_company>"))
                {
                    issue.Solution = issue.Solution.Replace("<the_company>", company);
                }
            }
            catch (Exception exc)
            {
                Logger.LogError("CommonIssueFactory: Exception inserting <the_company> into issue description.\n{0}", exc.ToString());
            }

            try
            {
                // Indefinite plural: "föreningar" or "företag". This block resolves the token in
                // the RestoreFailedDirNotExistError solution, so "Ta en säkerhetskopia på dina
                // <companies>" becomes "... dina föreningar" when the title contains "Förening".
                // "<company>" is not a substring of "<companies>", so the earlier block leaves it
                // alone.
                string companies = "företag";
                if (GlobalState.Instance.ProductTitle.Contains("Förening"))
                {
                    companies = "föreningar";
                }

                if (issue.Title.Contains("<companies>"))
                {
                    issue.Title = issue.Title.Replace("<companies>", companies);
                }

                if (issue.Description.Contains("<companies>"))
                {
                    issue.Description = issue.Description.Replace("<companies>", companies);
                }

                if (issue.Solution.Contains("<companies>"))
                {
                    issue.Solution = issue.Solution.Replace("<companies>", companies);
                }
            }
            catch (Exception exc)
            {
                Logger.LogError("CommonIssueFactory: Exception inserting <companies> into issue description.\n{0}", exc.ToString());
            }

            try
            {
                // Definite plural: "föreningarna" or "företagen". This runs after <companies>, and
                // neither token is a substring of the other, so the order between these two blocks
                // does not change the result.
                string companies = "företagen";
                if (GlobalState.Instance.ProductTitle.Contains("Förening"))
                {
                    companies = "föreningarna";
                }

                if (issue.Title.Contains("<the_companies>"))
                {
                    issue.Title = issue.Title.Replace("<the_companies>", companies);
                }

                if (issue.Description.Contains("<the_companies>"))
                {
                    issue.Description = issue.Description.Replace("<the_companies>", companies);
                }

                if (issue.Solution.Contains("<the_companies>"))
                {
                    issue.Solution = issue.Solution.Replace("<the_companies>", companies);
                }
            }
            catch (Exception exc)
            {
                Logger.LogError("CommonIssueFactory: Exception inserting <the_companies> into issue description.\n{0}", exc.ToString());
            }

            // Returns the instance it was given, now modified, so callers may ignore the return
            // value or reassign it as CreateIssue does.
            return issue;
        }

    }
}
