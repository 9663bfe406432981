#region

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Linq;
using System.Reflection;
using RenviRio;

#endregion

namespace ELVONEX.DataAccess
{
    /// <summary>
    /// Holds the setup operations that write default data into a tenant database.
    /// </summary>
    public partial class Operations
    {
        /// <summary>
        /// Seeds the default approval workflow into one tenant database in a fixed order: category,
        /// display name, version, timestamp, parameters, role, role user, role mapping. Each step
        /// reads the ids saved by the steps before it. Every step inserts only when a matching row
        /// is absent, so running it again adds only what is missing.
        /// </summary>
        public static void DatabaseInsert_Tenant_InitialMigration_Approval(string tenantServer, string tenantInstance, string tenantDatabaseName,
                                string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            // Builds the label used in every log call below, e.g.
            // "ELVONEX.DataAccess.Operations.DatabaseInsert_Tenant_InitialMigration_Approval".
            var currentMethod = MethodBase.GetCurrentMethod();
            var methodName = $"{currentMethod.DeclaringType}.{currentMethod.Name}";

            // The context is disposed when the using block ends, after the last step or after the
            // outer catch.
            using (var connection = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;

                // Only the exact lowercase value "windows" selects integrated security. Any other
                // value, including null or "Windows", builds a SQL login string from tenantUser
                // and tenantPassword.
                if (tenantAuthentication == "windows")
                {
                    // An empty instance or "0" means the server's default instance. Otherwise the
                    // verbatim string joins server and instance with a single backslash, e.g.
                    // server "db01" and instance "SQL2" give Data Source=db01\SQL2.
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                        connectionString = $@"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    else
                        connectionString = $@"Data Source={tenantServer}\{tenantInstance};Initial Catalog={tenantDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                }
                else
                {
                    // MultipleActiveResultSets is set in every variant because the existence
                    // checks read a query while issuing other commands on the same connection. The
                    // version check below runs a display-name query for each version row it reads,
                    // and SQL Server refuses that on one connection without this setting.
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                        connectionString = $@"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
                    else
                        connectionString = $@"Data Source={tenantServer}\{tenantInstance};Initial Catalog={tenantDatabaseName};User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
                }

                connection.connectionString = connectionString;

                // Each step has its own try, so one failed insert is logged and the next step
                // still runs. Failures in the id lookups between steps reach only this outer catch
                // and end the whole run.
                try
                {
                    //-------------------------------------------------------------CATEGORY
                    try
                    {
                        var categories = new Category
                        {
                            Name = "Approval Workflows",
                            Description = "Category for the default approval workflow",
                            Icon = Properties.Resources.flowsterSolutionsIcon,
                            OrderIndex = 2,
                            ParentId = -1,
                            IsReadOnly = false,
                            IsSnippetCategory = false
                        };

                        // The whole Category table is read and compared in memory. A category
                        // named "approval tasks", in any case, counts as present, so no second
                        // category is added beside it.
                        var flag = false;
                        foreach (var category in connection.Category)
                        {
                            if (category.Name.ToLower() == "Approval Workflows".ToLower() ||
                                category.Name.ToLower() == "approval tasks".ToLower())
                            {
                                flag = true;
                            }
                        }

                        if (!flag)
                        {
                            connection.Category.Add(categories);
                            connection.SaveChanges();
                        }
                        else
                        {
                            // Reached only when a match exists. If both names are present, only
                            // the first row returned is renamed. Lookups further on still accept
                            // either name.
                            var category = connection.Category.FirstOrDefault(x => x.Name.ToLower() == "Approval Workflows".ToLower() ||
                                                                                x.Name.ToLower() == "approval tasks".ToLower());
                            category.Name = "Approval Workflows";
                            connection.SaveChanges();
                        }


                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, methodName, $"failed to insert dbo.Category dbEntries to {tenantDatabaseName}");
                    }

                    //-------------------------------------------------------------WF_DISPLAY_NAME
                    var idCurrentCategory = connection.Category
                                                .FirstOrDefault(x => x.Name.ToLower() == "Approval Workflows".ToLower() ||
                                                                    x.Name.ToLower() == "approval tasks".ToLower()).Id;

                    try
                    {
                        var wfDisplayName = new WfDisplayName
                        {
                            DisplayName = "defaultApprovalEmailWorkflow",
                            OrderIndex = 0,
                            IdCategory = idCurrentCategory
                        };

                        // A display name with the same text under a different category does not
                        // count, so each category can hold its own copy.
                        var flag = false;
                        foreach (var wfName in connection.WfDisplayName)
                        {
                            if (wfName.IdCategory == idCurrentCategory &&
                                wfName.DisplayName.ToLower() == "defaultApprovalEmailWorkflow".ToLower())
                            {
                                flag = true;
                            }
                        }

                        if (!flag)
                        {
                            connection.WfDisplayName.Add(wfDisplayName);
                            connection.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, methodName, $"failed to insert dbo.WF_Display_Name dbEntries to {tenantDatabaseName}");
                    }

                    //-------------------------------------------------------------WF_VERSION
                    var idCurrentDisplayName = connection.WfDisplayName
                                                .Where(x => x.IdCategory == idCurrentCategory &&
                                                x.DisplayName.ToLower() == "defaultApprovalEmailWorkflow".ToLower()).Select(x => x.Id)
                                                .FirstOrDefault();

                    try
                    {
                        var wfVersion = new WfVersion
                        {
                            IdWfDisplayName = idCurrentDisplayName,
                            Name = "v1",
                        };

                        var flag = false;
                        foreach (var version in connection.WfVersion)
                        {
                            // The display-name id compared here comes from a query filtered by
                            // name only, with no category, and it runs once for every version row.
                            // The version name is compared case-insensitively, so "V1" also counts
                            // as present.
                            if (version.Name.ToLower() == "v1" &&
                                version.IdWfDisplayName == connection.WfDisplayName.Where(x => x.DisplayName.ToLower() == "defaultApprovalEmailWorkflow".ToLower()).Select(x => x.Id).FirstOrDefault())
                            {
                                flag = true;
                            }
                        }

                        if (!flag)
                        {
                            connection.WfVersion.Add(wfVersion);
                            connection.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, methodName, $"failed to insert dbo.WF_Version dbEntries to {tenantDatabaseName}");
                    }

                    //-------------------------------------------------------------WF_TIMESTAMP

                    var idWfVersion = connection.WfVersion.Where(x => x.IdWfDisplayName == idCurrentDisplayName && x.Name.ToLower() == "v1").Select(x => x.Id).FirstOrDefault();

                    try
                    {
                        // The Source string is stored exactly as written and is not decrypted
                        // here. Timestamp takes local time. Filename must stay equal to the name
                        // the parameter step searches for, or that step gets id 0.
                        var wfTimestamp = new WfTimestamp
                        {
                            IdWfVersion = idWfVersion,
                            Timestamp = DateTime.Now,
                            Filename = "defaultApprovalEmailWorkflow",
                            Type = "approval",
                            Description = "The default approval workflow",
                            Source = "<EncryptedData xmlns=\"http://www.w3.org/2001/04/xmlenc#\" Type=\"http://www.w3.org/2001/04/xmlenc#Element\"><EncryptionMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#aes256-cbc\" /><CipherData><CipherValue>CfWaBBoMLp9FsSFg6N2RAkxixuhdGW7lfbpCIsSWBuGtJQ32Db+dpSe3kTRMZBLJV3qUZRr2ZMHYLRKA4lzweM9mLczuzYxeDZu/P6a1S0zXL8GV1n7QoVDbWxl7xGIdRcL5SJmNDhr6TgMLIew6pdjWTEZcE65JaZ5UxHWgFj7I3qzkGey6Bnp/AitEtzPfQqRODwxDATPYjV/ini0refcToq7d0NoN4rFGfhQcn7TSPoDPNopBEDejsS82jYKofxH6ZOKthwSrqY5AIGXtq+BSvG6J+Opj/18DAAzOrH/LoaEjBKQEgEgkUax2CTLG8gGK5UTFOAGnZSHXH0pNGtKUjDHhTZRRHkjDeKtZuUpJDMow37Z5Ur4rzlMzmIBLaUBFZho3pJLctGqx/1H8v3hrJd/c/1AVM8fCSmgmQcLFUeoQRmGWJQDQY67+xSfbcoe/P80Qs3mXWPZXriNG0EBuJcYFlzlcFcKyZxrFjJWejU/mW724LgUjTQ8uMLYZ/UcEng0zB091SvEPFKOStW0mxG9dJvrE/2A9YxwSbzTr09E3ku9abNlRuxsT7xUngBhXP45RJB8DYOc7OIsb22xK/xoBSI7TqvhvRF899iI1G0Ewd9ucqUAiWH+GMuxCtDq706ecqAWa9xWq1o7Nk3ns3E3k64MhEmHjnUSJFA7kE20uJQyqzDwOaGukgVt+KFdvXe0A4EnvTVee8kM59vdj+5yK0+onYxWOW2X10ZO+UwWJQOcUptEn2aM+WvoOLoc6irZ8i9icC0x1pGI2OBNOdog3yjTOAXPkGw8IDiLnBTkn9yMcgZ+vu0NhhlukoJNkumIw5/vHHEvJmmvloIuevFvE92Ai6kjwqzMdDY+p5uUZX4ZMCkYhlWFC8fUnBxGvtJRetIGzHcIEKnGh4xgfM096fm3ndl7jJKTIPdJoZMBFOzVRy6vv1FyU9phkzKe5C3KQUWyAx1UD2i6vRKX2g6Dr2k6viCs/lRHDKL1X4ixwqaWc5MMURP+x3nnRB4KNaN+XtRjbDfrXJjMbAdcpeMDIImihHCfCM2fRPIsaKamn3hru/NYRSsuUcJn94UImNh8UYOb26MAApzBlAlmSaE0C0JLbFP+BrBnJVHP8JbGLBdPumyER/FwXjHcOX/AKybG6csUFpU0fmvI+k0HhMJMM9gXOxt581t03Hh7szRhoT3QqauWV2n+jcRIVulPdp90wbcJ4hGnzIboFQWN1U1z0G6X3XBxT8yXYd15i4Lv9T+uBOBH/gmgpmCfwaTB71N2UjvlsXkS/JuRYwCkGHzDFZdODTmPsifqzfXffqQ0g0vJvRlHtoooTXKGMDrRD5d/3YhrRiff4ESwZKJNnKYY0iyx+ALpgZb3q/k2jVpWmATqSGae+qynkEiNJ5b1YtjQRtFPA+UniMchJCRaLk9ny0UVEGiBAOqi6wVTXZAgqPf/xpqiKfIklSaNGWDODorEpyxvqr7NdUx/5C1XLQYihNBJ+RAR+O9C7r020M3oiGmylCf3txTTnBWtsyPwBM7ZAofvop7kc1HBYOkzdr3FAA7j8LzBc/q9i9u0o3ETYI0GuzJe4cJ6bYxLMmDJPsTu1U15/MuWAtiPhUBlq8NEsnSOFmm232+aoaARtVTqe8e+OspRyvERgYBs84p3ARsVMzIfEI9nNmvJ7257dkKsXHYkfmQ0RN4ClUO8CX0m+YL7l/GnuYwh4F5t764CvYXYsCeBSdLVmWeDu6P7+fBdxkRElBWn4pqY8MmXKAcAB5WTmryvTGRP1eQp0PJazLOGEiYy+Mr2GyKP6UoFsBDqXfEb1l8eAjQqU+dRTfu0rhkTZrNlKo6Q1keYs1z6kcV6FEbBvDuSMNOTDy0BIZJ8wrByuvPGh9zIS6BpbgPfNXFoLUWbcZ9FZYmCeDlLOo2cD59nxbA9FtY225h+Iu23SX8QAKN8gE1YnAhXheDPJig8K4a4gKuohJrV5PJJ3cIkK1iLuWtZSj+EqzTGF70rgtTtavKPRfRgEFemYzjiOmgSAG8WQYv0nKkJKIfB9+yp/IdPok6LgHVDVG2kGuEefRFHegRYZ8Omz7kMI1+H96vLu2gdwFUDUtkLOBXqP/rm6HqrLYYz1eNCh551MZxg100PnNxmh9HOet217jEIyBOZ7+fhtouvIwxCaa0ltWL1q8+6L/nfkwIm9E4z+T89XDSQx1avfwAMMB7QzpV5nF6RGjmuR/Smsar7gnLLZ+dNDIpM/UBPUDRtcq9Qz5kp4wzJmtYGiyxHxS7zRzcv5snaUPY0JaKwx6HiJn87NAMGN1rxNLr9gEZItu8LiKHJ/g7fnTWSs6QufF9HBKskBGlfmRahMqyD+hBu1axOQsfntFYSBMZ8RTAV21QJy2wmySfn0V0zunf7QVQEDK+5+6AUh/KqjYrWNTPy/bMeDbqOZu/Af33BmEahRgi8hP5fP7ci6Fhb2gA0aEYL0gtSJPKz1OwrZwDFp4SurlBNZhHQNK126inseMFGpksRV02XVB0HEMrlyfKdWem1xR6RF1jQ6NZY6/zvN9bH9pjdQhMA0gAwI2p2TEqQThHjyJpxlSQ6gyq53W2Z3ZBbefcT5kln8FmyH5zyQm/V0tMGxnAUGLnbt6y+C34ab/aXrMKpSM+JDG8Ic/Tk4PpErRDsowz7h8XvyGo1Mdk6LwS4egyAk5WR5YrxwlZ8H52Mzg5IIouY8jgXBBLKT7duZoBKNCAf+HB4QzVcu/v8OG/WbFbHLyaGZr6IOEJxOKyg0mCNd3KSAc9A6FP9f5YU2M6/dQJIlpc1GBmAAb1XSIzZV/Fjz6m7zs7PXYKNUHjciTzWDAs1imubYhkYx8ADBDOC0nBWpwgYn7Pnb5T0iaf/37d7hdVv2f7uqNTw803+bGEPLYvuVYco2NhurFztHjXeVplSdfs5oIhtuasewQ2SaBreSF6ikgNRMrK+ep2aBeXMJf7ZM/wddFEm/S7k7AT6Sq0M409Pa5nuK/Xl1EXfYClrwZxtQhTbxEtI8SEBRrZweoX/Di0OYMZFb6fJxddvI9qzU4/aj+UbKaJhnrXkkgGMVNeeYzDlrSvCNbPZoGsUaUZAuVkDzUerPkpSiuyVgjBdAtH9ADxqOzczXoG9LA5h+KXBUwOUTVqyTHi2Oq41rEtTjvYcow934jgTdEKHjcGiJxT+Wg2R8GngoY8cbhu8Kd2NrJR6HQDzF8+Y3zOFo1nmBLS6ZVKjazB0Pf2EgFxuUHcuAOwX2Z47mnyKD6SSwUpb+uvCz7pud8ABZSgwE5QowFLNwPle1mk+9olgClxmoZpDdxIJsoMwbDjymou0sm5sh4HJgON3pN3ExwIR9iic+sfPeWOOeSVJRw3zUJuObh3eYEiHD9TwEzdGYgXC6QChQVk7inGzTzxgbJw2z5UkqG0p9GRmFQBPnmEmAfNPbR6wMmTVVC5MeOYw++Y5ejJhl1DydmNxHadB/bv1V5K/kLKmBxGyDkW7VRLDBSfzildu3bhHXIMNtjMkgq73tNDDGfcGEGV3wGkBA3UtjoL5z5C5CDM+3j7XMQE0xB6MdJux15z6TUnMRc7GvfZWaC6iSqOK0obxVpAATBSfAiGPgLgTkhfc78jMEoIcug0zDUdLIHEhekJ79QKHgq2vrwEm7AjolAtJ/fdE70/45pdrSA9xoZhHGSAf4yAZk43kO2O6LRi/0L8hB6yhPwFpwQiky9lU1HgMXA8aeLPRhoPGQ+epANKF/SXemgmSJ7qHhokruuZylWjBV2dW8V2VHZM+sR5vqiHvNkYw2CS9Z/W9aIwKX9CkWIePs9ZKQBbmhiwcdRwHrlZktp9j0ML/97szLbKAWW+Y3x2zXoD4ux1Mx9gpWr3uHEAqOraQaJbJcSE2htOT8rZ/Ax3jIX4/f04fj20XG6WiPbhqesDFtjSmKb1VFn1wTEywKuJhAag81lqMXHzwJW96ZF9AMwxXVxPD/uhHMot/rSBB93kEYMAjhIDtgIO1n0+1LclFlLbbVi1BsMay3WX3tTJF3xyiUHpuDmVNFtHOkm/eNQtCHHa6jV+CjcqlNwaIHzlXaCXkC7k0S8n/htCWyY6NKq7Y8G+UDms7BbENBUkWBIlW1lgkyiApZSkJnY2eXO6KqCe+JI4YYwO9EJY6ryW2zyhFvZbKBkL5YEO9117kFe8KAv7NgN6PpSxcRE/J7Eqlw2FgiN13oR7vKIVav3rMSTJWW8MBus1CvkO5Q87xc1MaRSPe30SC9dAZ9T6cr15ixw+mWuSi9swerJD+iDtfSPpFcIQjzjj2H6EwgLDziTNO132wUIeIUZh/gXhxjHxrB7pf6N350HrXoLHcfatQ3SDlgleFEiodCpkPiZo4sX4lxrgZ0whpVMhbcV0SrrVhXvkncc22pWlvkhcBPboTZ4hqgwln3CJQ1GV9MvG0lF3kd58fSK6QfGyN0mCuhRvOP3gpCjyQL46/0oTporLqQ0FWLR+EyxkHftm/rpaxhqegEs3AWuhMctzB2O48DiNZOL1p4eQapviaxd7wm9fU0d5ovH/ghzu7zXuO9sMMkTKjFTR7+XhlZYrgloFI0pGWxywxfiPqC6zi8ySl6pNvpFz4mBy47V/frMrnCSANYq8blQkIu32eHS4gTFROD2PXBmHOjfmY4hsC98H6HmLvWEMtVcOZTaaHIAkjd1yQXqZ1RaTVZa0xGG7bBfHynPHI9cgnxL+hpXhm9DPJTXeaniAYmQo7VgeVuWRGXjFcSbmZHVCnkooabokJSz43I39Cc+JfABXnboSaQ0PdS2y/eHcahFXbjCMEGHUzL5h50lO3iyOb4WP5qtlHerRoTt4qO+ROcvoKaaYPAA9d4WH0mB1U4WBC/gG9P67jFOG5xAuzmccPMU6HdY+DINN4EY5vTA5p7P0cKXeIZDvuR79pQQ+7XcIrTmx0GAhhmzJezF6DVI1tbCUkgTKI5HsSUWupIBNnjQK32UcQ90weAr6/Oy0Ixg0f4UQgnMLzxdjkxPZfoBf2B5fClfmhBGSaro6XsldhWYcsvAPZ0a9Ia1hcv9cPgYLnKLY/BrX6vVvN2NGctRVLiTnLQE8MXYIiLy1hj9/cevO/R+UiFZkA0F9o+1RpfIMKdeip2mZrUUTVMoqeiwIPOMZEp9+QewsAXAfNhMF2/H8VYl2BjngYLNbLmCcpKHe5Fho4wBiGzYFFCF2BCWkOa/0rWWPwqOgnUSQot8R0hVC8XgrsdCNYeQopWWi/0aHCyII3dp4fCCmGIn9SUyCOu985JPaENZ3SiHGIdTGJLmxTxDpxINBgktp8NQTzAE9EIgGknOzAG/CSJZ7XSxtsRRdDEykmAkilDrSoaMg4M2h4/XKVDQ3EXeSGiXr0RU7tKRbEtKExJnwb8Dor1LCL3NSyLbLH6oQMxd/vIYJGQDYY7wnkoNLzfqj299SvYg//REIWQ9W2A2o3P2movADWhTY9YEBtDFUeKz9iGOrS/Xa0N3AGTkRVl15VxRY3sWpfd5AgzKegx+ZaC2cTq2nA0sqWHK8kD1UYZZ4zs13UGtIDkMXPmCG0YG4ciiElNcwTbdfHkXMw/LHWd8tVEOcBZbVY8eWTHVDXG5F8AcU4ygSBigA8eZjmt2p+uev6jbpRJYYDllDbzsNZydSYSn5D1r1KdgnekDa9nGHfNmqOVgU+MDSXY87iHyvrtRt2nqmSyetcphXk98qrboeD3abSJNi/CENbzi1sOLpDUQeul8QjewW+bZR9nXGzl19Spj4PYYpq9ohQ3I8xqUxL1fHzUjL8S9iDHJnUW8cYZfvTwD18fILj2NcJ/d0pKdJoo8GUuNaNrbnJEk3Jig6IYClaLlG2/lxg7p5iY+4k2vZVqqgwvZCT/Ngo8OirB+AuzriHMGt80sJnVBJhGABQibB4ogaSv97SQizfpsDjE4kQYFkHnBXxx8rQN1t4tQJJtTgHvy/Li/ZmbamTSKVNvPuHuKTJC3HlKRTfRcSIFHieQeleE40JbXCCFCWtSJ3DQhJpiIuESH3seZCFjWaeMeBHSM04orzws2NguMx7DsHwKE8B6XdZCGj3qPh7W1U5LIHwuZFZ7Cs1s6jF5M/JKJyZo2vAoK1eLktX51jHmCbnhkjkoz/lhoaTQmq7gY+w3+7MiRBld9VTqEmObS1SgKh+mbZJG1anNuMuPxucvyXGzYEkxKeznRxzGLKHtAsZkFtgu1B31MEEcqF9TkYYo19pBSoLSCSAV4O4gXM5V6AcmDKRtwYwgealbIyrdlehSsD1jSjoOHZAxPAfRHO1gAJmEGPCLUcDxjBKzp523986lF/gYobdWY/JLerEPkMcOMvCDnUv60b6M2HZeijpq6xaBJ2JXaIqWbATDn+9+zOCJmOPRn6hi6lyIfF8VEFzkAldv//tqHMNQtGI1aPm906Fh7kXeOPmeN8D3lLalBq1jrqjnRTwb7wpNKBspEoyzhw7N42Pze3Daqe56eEwuWZ4xZD6eGjmnzbFXMM3BBEp2e0Y5ZtCYBgW5CyBHkXEp+sUAvRbEjwNNspaZelxmg4pyxIhvnbd2C1HcM/HZW2sgS+yRV1BI0v3uT3p0U60t4GZXSNg9ivCD0kWwEF6A/1je76Xs0RE/nXEGN5TrfmMTiZNYOj4YPK3KrXWdVlljGUC33MOT57z6HFkyLnKHXKOVTnydHOHscOQnDLPbU3IqvEraLbA6Jql0D+zUJjrxoP8ZR+Wh7TYjrolLDkyNiKhuxSQXzuADfsbsf1+UmuT4CnyqIWdYNPyeGBgKiVNh7jAHMiaung0mcG+WEsDvpZzufMpIldu4MZYeOXg7gVqzuJ86sfaySxKkq0bu6s64nvz05IymUip8CJbTYu9tsxpDnkVJhvc4axPK3Bj91V2CqDzUA9dLqE6aDkj8r37iYaK/NI7kLn583FDNFxYCViIPCyQoPgwx3u07YWIC18r0kTmkIhEaCr+Rey4CLuWDmR4NwFqNki71DmD12pAFrG2G+fXOwZrfI1dfuxoKCdhT3o03s4oujfodFYqkE1A4M6y+9ovTN10HpFCS8EGn8hcZY5kaiyEUHmWmkmd4R/kfiTmkmrKHsScIKpLYgU6/k+wLuy+K1IR/sQh385kQyo5y/6lN8IH5lrNoUJ0Xy61O33EaOaMAS9VBYNAzIqeJL0iu3viKLKPGsfX280ESuQd05CsJuB3y7i+VUEh76bADoFtAVNjdARuirtlqUn25ehnH4iaK5eryzc9qBjU//oDF3OjJZ8h7HVjq4UUDuXn1NLmIGCRHSTJyMYzNHOxxuSR4xkt/xiJQPQWumgl+4804S6dpXyShFHpDI3koe5zxKrWAQNh824Bg8wZCXVETsLc0NgQ3tz+ImhNg6pwqFMfjhCXFboLAhCKhzLe+HzzcfX7xZUVApeAqTwdIaIIHbFaINqOLxRfYcHAIDjRYM8ph4gyIRLAmz/AvOjCqWZrBoz8mecovATX9W8MIjyz6qFXUvXs12uveNLAUWd9GQK64gdiqIJT8Ilb/PVBCEMMFX6bTe0yVqGxE16PW9rtOjddLXQvvECb0XyAKzlaLvZMK2P+8y+1bSsoPrk1w9TxE6SbvlOve4cgkmQRxubOUa0loXke8fYxwjgIqFAfkJeci9vJrd4XrG1iQnLcy6GeRgn8wN/DqTq/fGDuVxzIF+9k9eSMxACEia9p5dQWUn9wLHhiIq7KxWotnH1AjPdQRYn6d1ni7Up6ydZp1Yz9Gq+gmEN0CI9ssCLK8DGt06Ca3YWjlKEosniRl55RkBYEunPdCrPPqw1VC67MilGzTaTnHHLdbs5OuPTokP6c6+RDjalhqTIVKzOU5MREhtbJy0iqDQJfcK7n+sZ616P8sXIPb3dV6dBbRRX+2tWGjcG3R2tBxkQCbMMJfQPwReIVtX4zNhCXXshAoL4Xlz3MjI4mPgX/OVxaiwZ5g/ovZcdIyCl+WQnM+mUvzswuOurZ1r/F+r5fYKu7AkM2oksAYMm8exc7cEKC9grTr2ekf0MEj90p5+3RRxf7K0vvh95vEPE3f9AinghEW6ABa0Js99cU7+plJWl3dwppUplZ02LMajFIQtyXDWlinKf2dmoFiqa1lywQRRjfXA1CzWfjgsp8073XIdp3i82cab8YVv3FS2Vu0CsdcFDiwwnVHRG3oaBQBRfw5U5WwngXLBSeCfN1RfgPuEYOvCuLobh+/pkTCew/Kvgv3tsozY/3mk3bt/4UxhppTdrrOoo5dq8/AXROFx72+iweTYA==</CipherValue></CipherData></EncryptedData>",
                            IsDefault = false,
                            Comment = "Task Imported",
                            IdRuntimeGroup = -1,
                            IsAutostart = default(bool?),
                            Icon = Properties.Resources.flowsterSolutionsIcon
                        };

                        // Any row at all in WfTimestamp sets the flag, whatever its Filename. So
                        // this definition is inserted only into an empty table; if a tenant
                        // already has any workflow, none is added, and the lookup by Filename that
                        // follows returns 0 unless a matching row already exists.
                        var flag = false;
                        foreach (var version in connection.WfTimestamp)
                        {
                            flag = true;
                        }

                        if (!flag)
                        {
                            connection.WfTimestamp.Add(wfTimestamp);
                            connection.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, methodName, $"failed to insert dbo.WF_Timestamp dbEntries to {tenantDatabaseName}");
                    }


                    //-------------------------------------------------------------WF_PARAMETER
                    var idTimestamp = connection.WfTimestamp.Where(x => x.Filename.ToLower() == "defaultApprovalEmailWorkflow".ToLower()).Select(x => x.Id).FirstOrDefault();

                    try
                    {
                        // Eleven string parameters with OrderIndex 0 to 10, none optional. Only
                        // email_server_password is marked IsPassword. The message template carries
                        // the %user% and %link% tokens and HTML line breaks.
                        var parameters = new WfParameter[]
                        {
                            new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "email_message_template",
                                DisplayName = "email_message_template",
                                DefaultValue = "Dear %user%, a task requests your approval. <br/><br/>Please visit %link% for more details.",
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 0,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                            new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "email_from_address",
                                DisplayName = "email_from_address",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 1,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                            new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "email_ssl",
                                DisplayName = "email_ssl",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 2,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                            new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "email_port",
                                DisplayName = "email_port",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 3,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                            new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "email_server",
                                DisplayName = "email_server",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 4,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                            new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "email_server_username",
                                DisplayName = "email_server_username",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 5,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                             new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "email_server_password",
                                DisplayName = "email_server_password",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = true,
                                DependsOn = string.Empty,
                                OrderIndex = 6,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                             new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "flowster_ad_host",
                                DisplayName = "flowster_ad_host",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 7,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                             new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "flowster_approval_users",
                                DisplayName = "flowster_approval_users",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 8,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                              new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "flowster_url",
                                DisplayName = "flowster_url",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 9,
                                DataSourceType = 0,
                                IsVirtual = false
                            },
                              new WfParameter
                            {
                                IdWfTimestamp = idTimestamp,
                                IdCustomControlType = 1,
                                Name = "email_system",
                                DisplayName = "email_system",
                                DefaultValue = string.Empty,
                                Description = string.Empty,
                                Type = "System.String",
                                IsOptional = false,
                                IsPassword = false,
                                DependsOn = string.Empty,
                                OrderIndex = 10,
                                DataSourceType = 0,
                                IsVirtual = false
                            },

                        };

                        // Each parameter is saved on its own, but the catch sits outside the loop.
                        // A failure on the k-th parameter leaves the earlier ones stored and skips
                        // the rest until the next run, which adds only the names still missing for
                        // this timestamp.
                        foreach (var parameter in parameters)
                        {
                            var flag = false;
                            // Matching uses both the timestamp id and the case-insensitive name,
                            // so the same parameter name under another workflow does not count.
                            // The table is read again for every parameter, so the ones just saved
                            // are seen.
                            foreach (var Param in connection.WfParameter)
                            {
                                if (Param.IdWfTimestamp == idTimestamp &&
                                    Param.Name.ToLower() == parameter.Name.ToLower())
                                {
                                    flag = true;
                                }
                            }

                            if (!flag)
                            {
                                connection.WfParameter.Add(parameter);
                                connection.SaveChanges();
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, methodName, $"failed to insert dbo.WFParameter dbEntries to {tenantDatabaseName}");
                    }

                    //-------------------------------------------------------------ROLE


                    try
                    {
                        var role = new Role { Name = "defaultRole", Description = "Default approval role" };

                        var flag = false;
                        // The role name is compared case-insensitively, so an existing
                        // "DefaultRole" prevents a second role from being inserted.
                        foreach (var item in connection.Role)
                        {
                            if (item.Name.ToLower() == "defaultRole".ToLower())
                            {
                                flag = true;
                            }
                        }

                        if (!flag)
                        {
                            connection.Role.Add(role);
                            connection.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, methodName, $"failed to insert dbo.Role dbEntries to {tenantDatabaseName}");
                    }

                    // Read outside the role step's try, so the id is fetched even when the insert
                    // failed. It is 0 if no role named defaultRole exists, and both later steps
                    // would then use IdRole 0.
                    var idCurrentRole = connection.Role.Where(x => x.Name.ToLower() == "defaultRole".ToLower()).Select(x => x.Id).FirstOrDefault();

                    //-------------------------------------------------------------ROLE_USER


                    try
                    {
                        // The group child id is the fixed value 1. The existence check below and
                        // the lookup after this step use the same value, so all three must change
                        // together.
                        var roleUser = new RoleUser() { IdRole = idCurrentRole, IdGroupChild = 1 };

                        var flag = false;
                        foreach (var item in connection.RoleUser)
                        {
                            if (item.IdRole == idCurrentRole && item.IdGroupChild == 1)
                            {
                                flag = true;
                            }
                        }

                        if (!flag)
                        {
                            connection.RoleUser.Add(roleUser);
                            connection.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, methodName, $"failed to insert dbo.Role_User dbEntries to {tenantDatabaseName}");
                    }


                    var idRoleUser = connection.RoleUser.Where(x => x.IdRole == idCurrentRole && x.IdGroupChild == 1).Select(x => x.Id).FirstOrDefault();

                    //-------------------------------------------------------------ROLE_MAPPING

                    try
                    {
                        // Links the default role to the timestamp found by Filename. It is skipped
                        // only when that exact role and timestamp pair already exists.
                        var roleMapping = new RoleMapping()
                        {
                            IdRole = idCurrentRole,
                            IdWfTimestamp = idTimestamp
                        };

                        var flag = false;
                        foreach (var item in connection.RoleMapping)
                        {
                            if (item.IdRole == idCurrentRole && item.IdWfTimestamp == idTimestamp)
                            {
                                flag = true;
                            }
                        }

                        if (!flag)
                        {
                            connection.RoleMapping.Add(roleMapping);
                            connection.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, methodName, $"failed to insert dbo.Role_Mapping dbEntries to {tenantDatabaseName}");
                    }
                }
                catch (Exception ex)
                {
                    // Only failures outside the per-step blocks arrive here, so this message names
                    // no table.
                    DebugFlowster.WriteException(ex, methodName, $"failed to insert dbEntries to {tenantDatabaseName}");
                }
            }
        }

    }
}
