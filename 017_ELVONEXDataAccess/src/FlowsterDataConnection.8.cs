using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using static ELVONEX.DataAccess.DataAccessUtils;
using ELVONEX.Logging;
using Microsoft.EntityFrameworkCore;

namespace ELVONEX.DataAccess
{
    partial class FlowsterDataConnection
    {
        /// <summary>
        /// Adds :root and other css-vars to tenant sustem css styles (to SYS-CSS), if they are not already there
        /// </summary>
        internal async Task Tenant_DataUpdate_CustomTheme_PortalTypeCssTemplate()
        {
            // SMP 4276 SAAS - Login,Title, etc is Default - ADD CSS-VARIABLES TO SYS-CSS
            var method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);
            var tenantContext = new InstallerFlowsterTenantContext();

            // The using block disposes _mainContext when all tenants are done.
            using (_mainContext)
            {
                foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    // The stored password is encrypted; ComposeConnectionString decrypts it
                    // for this tenant's connection string.
                    string tenantConnectionString = ComposeConnectionString(
                        databaseEntry.Database.ServerName,
                        databaseEntry.Database.SqlInstance,
                        databaseEntry.Database.DbName,
                        databaseEntry.Database.SQLAuthUser,
                        databaseEntry.Database.SqlAuthPassword
                    );

                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // Only themes of the system stylesheet type are edited. Other portal types
                        // keep their styles.
                        foreach (var customThemeEntry in tenantContext.CustomTheme.Where(x => x.Type == RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.CustomThemeType.Portal))
                        {
                            var existingCss = customThemeEntry.Style;
                            // Style must not be null, because ToLower would throw. The lower-cased
                            // search finds the marker in any case, so a theme that already has the
                            // root variables is left alone and reruns add nothing.
                            if (!existingCss.ToLower().Contains("--portal-title:"))
                            {
                                // Insertion point defaults to the very start of the stylesheet.
                                int startIndex = 0;  // start of existing CSS, if there is no newline right at the beginning
                                int indexOfFirstNewline = existingCss.IndexOf(Environment.NewLine);
                                if (indexOfFirstNewline != -1)
                                {
                                    string firstLine = existingCss.Substring(0, indexOfFirstNewline);
                                    // A first line ending in a comment close is kept as the
                                    // header, and the variables go below it.
                                    if (firstLine.EndsWith("*/"))
                                    {  // first line is a comment-end - so we start after this newline 
                                        startIndex = indexOfFirstNewline + 1;
                                    }
                                }
                                // add css-vars after first comment-end or, if no comment, at the top of css
                                existingCss = existingCss.Insert(startIndex, Environment.NewLine + Properties.Resources.CssAppend53Root + Environment.NewLine + Environment.NewLine);
                                logger.Log($"added :root", null);
                            }
                            // This one selector stands for the whole 5.11/5.2 block. If it is
                            // present, nothing from that block is appended again.
                            if (!(existingCss.ToLower().Contains(@".object-selector-custom-design .btn-success"))) // take one class from 5.11_5.2
                            {
                                existingCss = existingCss + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend51152Classes;
                                logger.Log($"appended 511_52 style", null);
                            }
                            /*
                             * 5.3 wants these lines in an existing media section for min-width:768px - if this exists note that as a condition
                             * else make a whole new media-block with condition
                             */
                            if (!(existingCss.ToLower().Replace(" ", "").Contains("min-width:768px")))
                            {
                                // Only the last "@media" is found, so the new block goes before
                                // the final media section. With a single section, it goes before
                                // that one.
                                int lastIndexOfMedia = existingCss.LastIndexOf(@"@media");
                                if (lastIndexOfMedia != -1)
                                {  // insert media-block before other media-definitions - note html-): this css reads differing blocks of different medias as one
                                    existingCss = existingCss.Insert(lastIndexOfMedia, Properties.Resources.CssAppend53MediaMin768 + Environment.NewLine + Environment.NewLine);
                                }
                                else
                                {  // append media block
                                    existingCss = existingCss + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend53MediaMin768;
                                }
                                logger.Log($"added media min-width:768px style with media condition", null);
                            }
                            else
                            {  // now add the four classes to the existing media section for min-width 768px: {.btn, .userheader-div-a, .userheader-div-text, .navbar-inverse}
                                // ... if they are not already there ... 
                                if (!(existingCss.ToLower().Contains(@".btn, .userheader-div-a, .userheader-div-text, .navbar-inverse")))
                                {  // inside min-width block insert our 4 classes: first find closing bracket of media-block
                                    // The offset 19 is the 16 characters of "min-width: 768px"
                                    // plus three more. The insert therefore lands just after the
                                    // opening brace only when the text reads exactly "min-width:
                                    // 768px) {". This search, unlike the check above, is case- and
                                    // space-sensitive.
                                    int indexOf768pxMediaCurlyBracketsOpen = existingCss.IndexOf("min-width: 768px") + 19;
                                    existingCss = existingCss.Insert(indexOf768pxMediaCurlyBracketsOpen, Environment.NewLine + Properties.Resources.CssAppend53MediaMin768NoCondition + Environment.NewLine + Environment.NewLine);
                                    logger.Log($"added style to media min-width: 768px", null);
                                }  // else nothing to do
                            }
                            /*
                             * 5.3 wants these lines in an existing media section for max-width:767px - if this exists note that as a condition
                             * else make a whole new media-block with condition
                             */
                            if (!(existingCss.Replace(" ", "").ToLower().Contains(@"max-width:767px")))
                            {
                                int lastIndexOfMedia = existingCss.LastIndexOf(@"@media");
                                if (lastIndexOfMedia != -1)
                                {  // insert media-block before other media-definitions - note html-): this css reads differing blocks of different medias as one
                                    existingCss = existingCss.Insert(lastIndexOfMedia, Properties.Resources.CssAppend53MediaMax767 + Environment.NewLine + Environment.NewLine);
                                }
                                else
                                {  // append media block
                                    existingCss = existingCss + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend53MediaMax767;
                                }
                                logger.Log($"added media max-width:767px style", null);
                            }
                            // Appended at the very end, after any media sections, so these rules
                            // follow everything already present.
                            if (!(existingCss.ToLower().Contains(@".object-selector-custom-design .btn-custom-style")))
                            { // take other class from 5.11_5.2
                                existingCss = existingCss + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend5253Classes;
                                logger.Log($"appended 52_53 style", null);
                            }

                            // The rebuilt text is written back so the context records the change.
                            // It is saved once per tenant below.
                            customThemeEntry.Style = existingCss;
                        }

                        // One save per tenant database, after all of its stylesheet themes are
                        // processed. An exception here stops the loop, and later tenants are not
                        // updated.
                        await tenantContext.SaveChangesAsync();
                    }
                }
            }
        }
    }
}
