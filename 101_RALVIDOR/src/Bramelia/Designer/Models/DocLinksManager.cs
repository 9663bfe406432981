/*
 * Builds a catalogue of 402 name-and-address pairs for .NET namespaces and types once, then hands
 * the same list back on every later call. GetSystemLinks checks the static field linksSystem; when
 * it is null, it creates a list, stores it in the field and appends one ActivityLink per Add call
 * in a fixed order. Names mix Pascal-cased dotted namespace names, lower-case namespace roots and
 * bare lower-case type names, and many names repeat, so the list is an ordered sequence rather
 * than a keyed map. That field is the only state, and callers receive the very instance it holds.
 */
#region Imports
using System.Activities;
using System.Collections.Generic;
#endregion

namespace RALVIDOR.Flowster.Designer.Models
{
    public static partial class DocLinksManager
    {
        /// <summary>
        /// Returns the shared list of ActivityLink entries and builds it on first use. If the field
        /// is null when the call starts, it is filled before the return statement reads it, so
        /// within a single call the result is a populated list. The method takes no arguments, so
        /// there are no empty or invalid inputs to handle. Every call after the first costs only a
        /// null test and a field read. The list is never rebuilt or re-sorted here, so entry
        /// positions stay stable for callers that index into it or remember positions.
        /// </summary>
        public static List<ActivityLink> GetSystemLinks()
        {
            // The null test is the only gate on building the list. When linksSystem already holds
            // a list, even one a caller has cleared or edited, the block is skipped and that list
            // is returned as it is. The entries below are added again only if the field is null
            // again, for example after something assigns null to it. In that case a fresh list of
            // 402 entries replaces the old one, and references to the old list held elsewhere keep
            // pointing at the old object.
            if (linksSystem == null)
            {
                // The new list goes into the field before any entry is added, and every Add below
                // writes through the field. The object that ends up filled is therefore exactly
                // the one the method later returns. The list starts empty with the default
                // capacity and grows as entries are appended. Its Count after this block is 402,
                // one per Add call, because List<T> keeps every element, including entries whose
                // Name and Link equal those of an earlier entry.
                linksSystem = new List<ActivityLink>();
                // Each entry is built with an object initializer that sets only Name and Link; any
                // other members of ActivityLink keep their default values. Name is the text a
                // caller can match or display. Link is stored as a plain string with no parsing or
                // validation here, so a malformed address would surface only when something later
                // uses it. The order of the Add calls is the order of the list, so Accessibility
                // sits at index 0 and each following call takes the next index.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/accessibility(v=vs.110).aspx", Name = "Accessibility" });
                // The microsoft.* entries use all-lower-case names, while other parts of the list
                // hold Pascal-cased namespace names. A comparison with == or string.Equals is
                // ordinal, so a probe of Microsoft.Build would not find microsoft.build. Only a
                // case-insensitive comparison such as StringComparison.OrdinalIgnoreCase, or
                // lower-casing the probe first, reaches these entries.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt476049(v=vs.110).aspx", Name = "microsoft.activities" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt476050(v=vs.110).aspx", Name = "microsoft.build" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481462(v=vs.110).aspx", Name = "microsoft.csharp" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481463(v=vs.110).aspx", Name = "microsoft.jscript" });
                // Microsoft.SqlServer.Server is the only name in this microsoft run that keeps its
                // capitals. A lookup that lower-cases its probe and then compares ordinally would
                // miss it, even though that approach finds its neighbours. Because of this mix, a
                // caller has to compare case-insensitively to be sure of reaching every entry in
                // the run.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/microsoft.sqlserver.server(v=vs.110).aspx", Name = "Microsoft.SqlServer.Server" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481464(v=vs.110).aspx", Name = "microsoft.visualbasic" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481465(v=vs.110).aspx", Name = "microsoft.visualc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481466(v=vs.110).aspx", Name = "microsoft.win32" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481467(v=vs.110).aspx", Name = "microsoft.windows" });
                // System is the bare root name and has no dot. A prefix test such as
                // StartsWith("System") matches this entry and every Pascal-cased System.* name
                // that follows it, while an exact comparison matches only this entry. To select
                // children without the root, a filter needs the trailing dot in its prefix.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system(v=vs.110).aspx", Name = "System" });
                // system.activities and the next entry, System.Activities, differ only in letter
                // case, and their Link values differ. An ordinal lookup keeps them apart. A
                // case-insensitive search for either spelling matches both, and a search that
                // stops at the first match returns this lower-case entry because it comes earlier.
                // The same kind of pair appears again between system.servicemodel and
                // System.ServiceModel.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481468(v=vs.110).aspx", Name = "system.activities" });
                // This starts the run of 33 System.Activities namespace names that ends with
                // System.Activities.XamlIntegration. Each of these 33 names is added three more
                // times further down with the same Link, so each appears four times in the
                // finished list. A first-match search finds this earliest copy. A search that
                // gathers all matches returns four entries per name and would need grouping on
                // Name and Link, or Distinct with a suitable comparer, to collapse them to one.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities(v=vs.110).aspx", Name = "System.Activities" });
                // System.Activities.Core.Presentation and its Factories and Themes children are
                // separate, unrelated entries. Nothing records that one name is the parent of
                // another. Any hierarchy a caller wants has to be derived by testing shared dotted
                // prefixes, for example by checking whether a name starts with its parent's name
                // followed by a dot.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation(v=vs.110).aspx", Name = "System.Activities.Core.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation.factories(v=vs.110).aspx", Name = "System.Activities.Core.Presentation.Factories" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation.themes(v=vs.110).aspx", Name = "System.Activities.Core.Presentation.Themes" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.debugger(v=vs.110).aspx", Name = "System.Activities.Debugger" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.debugger.symbol(v=vs.110).aspx", Name = "System.Activities.Debugger.Symbol" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.durableinstancing(v=vs.110).aspx", Name = "System.Activities.DurableInstancing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.dynamicupdate(v=vs.110).aspx", Name = "System.Activities.DynamicUpdate" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressionparser(v=vs.110).aspx", Name = "System.Activities.ExpressionParser" });
                // This first System.Activities.Expressions entry has no type names after it. Its
                // second copy, further down, is followed directly by the lower-case expression
                // type names from add to variablevalue. Code that treats the entries after a
                // namespace as its members would therefore find members only after that later
                // copy, and none here.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions(v=vs.110).aspx", Name = "System.Activities.Expressions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.hosting(v=vs.110).aspx", Name = "System.Activities.Hosting" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.persistence(v=vs.110).aspx", Name = "System.Activities.Persistence" });
                // Sixteen names in this run share the System.Activities.Presentation prefix, from
                // Presentation itself through Presentation.ViewState. Within the run, names are in
                // ordinal alphabetical order: View comes before View.OutlineView, which comes
                // before ViewState, because a dot sorts before a capital letter. Nothing here
                // sorts the list, so a newly added name lands wherever its Add call is placed.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation(v=vs.110).aspx", Name = "System.Activities.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.annotations(v=vs.110).aspx", Name = "System.Activities.Presentation.Annotations" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.converters(v=vs.110).aspx", Name = "System.Activities.Presentation.Converters" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.debug(v=vs.110).aspx", Name = "System.Activities.Presentation.Debug" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.expressions(v=vs.110).aspx", Name = "System.Activities.Presentation.Expressions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.hosting(v=vs.110).aspx", Name = "System.Activities.Presentation.Hosting" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.metadata(v=vs.110).aspx", Name = "System.Activities.Presentation.Metadata" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.model(v=vs.110).aspx", Name = "System.Activities.Presentation.Model" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.propertyediting(v=vs.110).aspx", Name = "System.Activities.Presentation.PropertyEditing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.services(v=vs.110).aspx", Name = "System.Activities.Presentation.Services" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.sqm(v=vs.110).aspx", Name = "System.Activities.Presentation.Sqm" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.toolbox(v=vs.110).aspx", Name = "System.Activities.Presentation.Toolbox" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.validation(v=vs.110).aspx", Name = "System.Activities.Presentation.Validation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.view(v=vs.110).aspx", Name = "System.Activities.Presentation.View" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.view.outlineview(v=vs.110).aspx", Name = "System.Activities.Presentation.View.OutlineView" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.viewstate(v=vs.110).aspx", Name = "System.Activities.Presentation.ViewState" });
                // System.Activities.Statements in this first run has no statement type names after
                // it. The statement names follow the third copy of this namespace entry instead.
                // The two copies have the same Name and Link, so nothing except their position
                // tells them apart.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements(v=vs.110).aspx", Name = "System.Activities.Statements" });
                // System.Activities.Statements.Tracking and System.Activities.Tracking are
                // distinct entries. An EndsWith("Tracking") filter matches both of them, and every
                // later copy of each. An exact comparison matches only the one spelled in full.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.tracking(v=vs.110).aspx", Name = "System.Activities.Statements.Tracking" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.tracking(v=vs.110).aspx", Name = "System.Activities.Tracking" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation(v=vs.110).aspx", Name = "System.Activities.Validation" });
                // System.Activities.XamlIntegration closes the first full run of 33 names. Its
                // three later copies are placed differently. One ends the run that resumes after
                // the expression types. One ends the four-name group that follows the statement
                // types. The last stands alone after the validation type names.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.xamlintegration(v=vs.110).aspx", Name = "System.Activities.XamlIntegration" });
                // The system.* names from here on are lower case, like the microsoft.* ones, and
                // most have a single segment after the root, such as system.io or system.linq.
                // None of them has dotted children in this list. A lookup for a deeper name such
                // as System.IO.Compression therefore finds no entry at all, whichever comparison
                // is used.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481473(v=vs.110).aspx", Name = "system.addin" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481474(v=vs.110).aspx", Name = "system.codedom" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481475(v=vs.110).aspx", Name = "system.collections" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481527(v=vs.110).aspx", Name = "system.componentmodel" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481528(v=vs.110).aspx", Name = "system.configuration" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481529(v=vs.110).aspx", Name = "system.data" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481532(v=vs.110).aspx", Name = "system.deployment" });
                // System.Device.Location keeps Pascal case and has three segments, unlike its
                // lower-case neighbours. System.Dynamic, System.Globalization, System.Media,
                // System.Numerics and System.Timers in this run are Pascal-cased too. A
                // case-sensitive filter that selects names beginning with the lower-case system
                // prefix skips these six entries, even though they sit among the lower-case ones.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.device.location(v=vs.110).aspx", Name = "System.Device.Location" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481533(v=vs.110).aspx", Name = "system.diagnostics" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481534(v=vs.110).aspx", Name = "system.directoryservices" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481535(v=vs.110).aspx", Name = "system.drawing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.dynamic(v=vs.110).aspx", Name = "System.Dynamic" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481546(v=vs.110).aspx", Name = "system.enterpriseservices" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.globalization(v=vs.110).aspx", Name = "System.Globalization" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481547(v=vs.110).aspx", Name = "system.identitymodel" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481548(v=vs.110).aspx", Name = "system.io" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481550(v=vs.110).aspx", Name = "system.linq" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481551(v=vs.110).aspx", Name = "system.management" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.media(v=vs.110).aspx", Name = "System.Media" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481552(v=vs.110).aspx", Name = "system.messaging" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481553(v=vs.110).aspx", Name = "system.net" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.numerics(v=vs.110).aspx", Name = "System.Numerics" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481556(v=vs.110).aspx", Name = "system.printing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481557(v=vs.110).aspx", Name = "system.reflection" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481558(v=vs.110).aspx", Name = "system.resources" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481559(v=vs.110).aspx", Name = "system.runtime" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481561(v=vs.110).aspx", Name = "system.security" });
                // system.servicemodel is the lower-case partner of the System.ServiceModel entry
                // added later. The two have different Link values. A case-insensitive first-match
                // lookup for either spelling returns this earlier lower-case entry, so reaching
                // the Pascal-cased one by Name requires an ordinal comparison.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481562(v=vs.110).aspx", Name = "system.servicemodel" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481576(v=vs.110).aspx", Name = "system.serviceprocess" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481577(v=vs.110).aspx", Name = "system.speech" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481586(v=vs.110).aspx", Name = "system.text" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481587(v=vs.110).aspx", Name = "system.threading" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.timers(v=vs.110).aspx", Name = "System.Timers" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481588(v=vs.110).aspx", Name = "system.transactions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481589(v=vs.110).aspx", Name = "system.web" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt468159(v=vs.110).aspx", Name = "system.windows" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481610(v=vs.110).aspx", Name = "system.workflow" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481611(v=vs.110).aspx", Name = "system.xaml" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/mt481612(v=vs.110).aspx", Name = "system.xml" });
                // UIAutomationClientsideProviders and the following XamlGeneratedNamespace carry
                // no System or Microsoft prefix. A filter that keeps only names under those roots
                // drops both. In an ordinal sort these names, like other names starting with a
                // capital letter, are placed before every lower-case name, because capital letters
                // have lower character codes.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/uiautomationclientsideproviders(v=vs.110).aspx", Name = "UIAutomationClientsideProviders" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/xamlgeneratednamespace(v=vs.110).aspx", Name = "XamlGeneratedNamespace" });
                // The second copy of the System.Activities namespace names begins here. It stops
                // after System.Activities.Expressions to make room for the expression type names,
                // then resumes with System.Activities.Hosting. Together the two parts repeat all
                // 33 names exactly once. Removing only one part would leave some names with three
                // copies and others with four.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities(v=vs.110).aspx", Name = "System.Activities" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation(v=vs.110).aspx", Name = "System.Activities.Core.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation.factories(v=vs.110).aspx", Name = "System.Activities.Core.Presentation.Factories" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation.themes(v=vs.110).aspx", Name = "System.Activities.Core.Presentation.Themes" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.debugger(v=vs.110).aspx", Name = "System.Activities.Debugger" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.debugger.symbol(v=vs.110).aspx", Name = "System.Activities.Debugger.Symbol" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.durableinstancing(v=vs.110).aspx", Name = "System.Activities.DurableInstancing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.dynamicupdate(v=vs.110).aspx", Name = "System.Activities.DynamicUpdate" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressionparser(v=vs.110).aspx", Name = "System.Activities.ExpressionParser" });
                // Directly after this copy of System.Activities.Expressions come 65 lower-case
                // expression type names. The list itself records no link between those names and
                // this namespace entry; the only connection is their position. Inserting an
                // unrelated entry here would separate the two.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions(v=vs.110).aspx", Name = "System.Activities.Expressions" });
                // Type names in this run carry no namespace prefix and are all lower case. A probe
                // built from a type name such as Add or AndAlso matches only after lower-casing or
                // with a case-insensitive comparison. A probe that keeps a backtick and a count,
                // as Type.Name returns for generic types, matches none of these names unless that
                // suffix is stripped first. Within the run, names are in alphabetical order.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330672(v=vs.110).aspx", Name = "add" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330398(v=vs.110).aspx", Name = "and" });
                // The Link for andalso spells out a full dotted type path, while many neighbours
                // use a shorter address. Both forms are stored as they are. Nothing in this method
                // reads or compares Link values, so either form is accepted and no entry's
                // position depends on its address.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions.andalso(v=vs.110).aspx", Name = "andalso" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd782002(v=vs.110).aspx", Name = "argumentreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd986946(v=vs.110).aspx", Name = "argumentvalue" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484725(v=vs.110).aspx", Name = "arrayitemreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484683(v=vs.110).aspx", Name = "arrayitemvalue" });
                // as sits between arrayitemvalue and assemblyreference, following the alphabetical
                // order of the run. Like new, not and or here, and if, switch, while and catch
                // among the statement names, it matches a C# keyword. Inside a string literal that
                // needs no escaping, and it has no special effect on lookups.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330701(v=vs.110).aspx", Name = "as" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions.assemblyreference(v=vs.110).aspx", Name = "assemblyreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330684(v=vs.110).aspx", Name = "cast" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions.compiledexpressioninvoker(v=vs.110).aspx", Name = "compiledexpressioninvoker" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd780819(v=vs.110).aspx", Name = "delegateargumentreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987730(v=vs.110).aspx", Name = "delegateargumentvalue" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484641(v=vs.110).aspx", Name = "divide" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/hh192036(v=vs.110).aspx", Name = "environmentlocationreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/hh157256(v=vs.110).aspx", Name = "environmentlocationvalue" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484733(v=vs.110).aspx", Name = "equal" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions.expressionservices(v=vs.110).aspx", Name = "expressionservices" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484744(v=vs.110).aspx", Name = "fieldreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484635(v=vs.110).aspx", Name = "fieldvalue" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330663(v=vs.110).aspx", Name = "greaterthan" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484702(v=vs.110).aspx", Name = "greaterthanorequal" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd780243(v=vs.110).aspx", Name = "indexerreference" });
                // invokefunc is added 17 times in a row, each time with a different Link, and
                // nothing in the entries tells them apart except Link and position. A lookup by
                // Name returns the first of the 17 if it stops at the first match, or all 17 if it
                // collects matches. Choosing a particular one requires comparing Link or relying
                // on its index, and that index shifts if any earlier Add is inserted or removed.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd986974(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd779974(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd781838(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988400(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd986941(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd780114(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd780817(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd781810(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987723(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd780393(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd781648(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988317(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd779543(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd782017(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988151(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987488(v=vs.110).aspx", Name = "invokefunc" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd780257(v=vs.110).aspx", Name = "invokefunc" });
                // This invokemethod entry belongs to the expression type names. The same Name is
                // added again among the statement type names, with a different Link. A first-match
                // lookup on invokemethod therefore always returns this entry; it returns the
                // statement one only if this entry is removed or the search starts past it.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd986354(v=vs.110).aspx", Name = "invokemethod" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions.itextexpression(v=vs.110).aspx", Name = "itextexpression" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd986756(v=vs.110).aspx", Name = "lambdareference" });
                // Names in this run are not limited to one kind of type.
                // lambdaserializationexception and itextexpression sit among the others and are
                // stored in exactly the same way. Code that uses this list to label items by Name
                // receives these entries too, with nothing to mark them as different.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions.lambdaserializationexception(v=vs.110).aspx", Name = "lambdaserializationexception" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987687(v=vs.110).aspx", Name = "lambdavalue" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330687(v=vs.110).aspx", Name = "lessthan" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd501543(v=vs.110).aspx", Name = "lessthanorequal" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd779539(v=vs.110).aspx", Name = "literal" });
                // Name lengths vary widely, from two letters for as and or up to
                // multidimensionalarrayitemreference. The list enforces no length limit, so
                // anything that displays Name in a fixed-width column has to handle the longest
                // entries itself.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988323(v=vs.110).aspx", Name = "multidimensionalarrayitemreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd501558(v=vs.110).aspx", Name = "multiply" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330397(v=vs.110).aspx", Name = "new" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484668(v=vs.110).aspx", Name = "newarray" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484720(v=vs.110).aspx", Name = "not" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484659(v=vs.110).aspx", Name = "notequal" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484741(v=vs.110).aspx", Name = "or" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions.orelse(v=vs.110).aspx", Name = "orelse" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330679(v=vs.110).aspx", Name = "propertyreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd484658(v=vs.110).aspx", Name = "propertyvalue" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd330660(v=vs.110).aspx", Name = "subtract" });
                // textexpression and itextexpression differ only by a leading i. A Contains or
                // EndsWith search for textexpression matches both entries, while an exact
                // comparison matches only one. Substring searches over these lower-case names can
                // return more entries than the probe suggests.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions.textexpression(v=vs.110).aspx", Name = "textexpression" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd779779(v=vs.110).aspx", Name = "valuetypefieldreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988198(v=vs.110).aspx", Name = "valuetypeindexerreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987370(v=vs.110).aspx", Name = "valuetypepropertyreference" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988245(v=vs.110).aspx", Name = "variablereference" });
                // variablevalue ends the expression type names, and the next entry returns to
                // Pascal-cased namespace names. Every expression and statement type name in this
                // list is a single segment without a dot. The namespace names have at least one
                // dot, apart from System, Accessibility, UIAutomationClientsideProviders and
                // XamlGeneratedNamespace, which have none.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd779791(v=vs.110).aspx", Name = "variablevalue" });
                // The second copy resumes with System.Activities.Hosting and runs through
                // System.Activities.XamlIntegration. These 23 names match the tail of the first
                // run entry for entry, with identical Link values. With the ten names before the
                // expression types, this completes one full repeat of the 33.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.hosting(v=vs.110).aspx", Name = "System.Activities.Hosting" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.persistence(v=vs.110).aspx", Name = "System.Activities.Persistence" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation(v=vs.110).aspx", Name = "System.Activities.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.annotations(v=vs.110).aspx", Name = "System.Activities.Presentation.Annotations" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.converters(v=vs.110).aspx", Name = "System.Activities.Presentation.Converters" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.debug(v=vs.110).aspx", Name = "System.Activities.Presentation.Debug" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.expressions(v=vs.110).aspx", Name = "System.Activities.Presentation.Expressions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.hosting(v=vs.110).aspx", Name = "System.Activities.Presentation.Hosting" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.metadata(v=vs.110).aspx", Name = "System.Activities.Presentation.Metadata" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.model(v=vs.110).aspx", Name = "System.Activities.Presentation.Model" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.propertyediting(v=vs.110).aspx", Name = "System.Activities.Presentation.PropertyEditing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.services(v=vs.110).aspx", Name = "System.Activities.Presentation.Services" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.sqm(v=vs.110).aspx", Name = "System.Activities.Presentation.Sqm" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.toolbox(v=vs.110).aspx", Name = "System.Activities.Presentation.Toolbox" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.validation(v=vs.110).aspx", Name = "System.Activities.Presentation.Validation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.view(v=vs.110).aspx", Name = "System.Activities.Presentation.View" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.view.outlineview(v=vs.110).aspx", Name = "System.Activities.Presentation.View.OutlineView" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.viewstate(v=vs.110).aspx", Name = "System.Activities.Presentation.ViewState" });
                // This second copy of System.Activities.Statements is not followed by type names;
                // the statement type names come after the third copy. A caller that locates
                // statement types by the position of this namespace entry has to use that later
                // copy.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements(v=vs.110).aspx", Name = "System.Activities.Statements" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.tracking(v=vs.110).aspx", Name = "System.Activities.Statements.Tracking" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.tracking(v=vs.110).aspx", Name = "System.Activities.Tracking" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation(v=vs.110).aspx", Name = "System.Activities.Validation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.xamlintegration(v=vs.110).aspx", Name = "System.Activities.XamlIntegration" });
                // The third copy of the namespace names begins, again with System.Activities. It
                // stops after System.Activities.Statements to make room for the statement type
                // names. The four-name group after those names completes it, so this copy also
                // repeats all 33 names once.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities(v=vs.110).aspx", Name = "System.Activities" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation(v=vs.110).aspx", Name = "System.Activities.Core.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation.factories(v=vs.110).aspx", Name = "System.Activities.Core.Presentation.Factories" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation.themes(v=vs.110).aspx", Name = "System.Activities.Core.Presentation.Themes" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.debugger(v=vs.110).aspx", Name = "System.Activities.Debugger" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.debugger.symbol(v=vs.110).aspx", Name = "System.Activities.Debugger.Symbol" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.durableinstancing(v=vs.110).aspx", Name = "System.Activities.DurableInstancing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.dynamicupdate(v=vs.110).aspx", Name = "System.Activities.DynamicUpdate" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressionparser(v=vs.110).aspx", Name = "System.Activities.ExpressionParser" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions(v=vs.110).aspx", Name = "System.Activities.Expressions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.hosting(v=vs.110).aspx", Name = "System.Activities.Hosting" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.persistence(v=vs.110).aspx", Name = "System.Activities.Persistence" });
                // System.Activities.Presentation appears here for the third time, with the same
                // Link as the other copies. A lookup that counts matches returns four for this
                // name once the list is complete, and a lookup that stops at the first match never
                // reaches this entry.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation(v=vs.110).aspx", Name = "System.Activities.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.annotations(v=vs.110).aspx", Name = "System.Activities.Presentation.Annotations" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.converters(v=vs.110).aspx", Name = "System.Activities.Presentation.Converters" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.debug(v=vs.110).aspx", Name = "System.Activities.Presentation.Debug" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.expressions(v=vs.110).aspx", Name = "System.Activities.Presentation.Expressions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.hosting(v=vs.110).aspx", Name = "System.Activities.Presentation.Hosting" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.metadata(v=vs.110).aspx", Name = "System.Activities.Presentation.Metadata" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.model(v=vs.110).aspx", Name = "System.Activities.Presentation.Model" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.propertyediting(v=vs.110).aspx", Name = "System.Activities.Presentation.PropertyEditing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.services(v=vs.110).aspx", Name = "System.Activities.Presentation.Services" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.sqm(v=vs.110).aspx", Name = "System.Activities.Presentation.Sqm" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.toolbox(v=vs.110).aspx", Name = "System.Activities.Presentation.Toolbox" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.validation(v=vs.110).aspx", Name = "System.Activities.Presentation.Validation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.view(v=vs.110).aspx", Name = "System.Activities.Presentation.View" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.view.outlineview(v=vs.110).aspx", Name = "System.Activities.Presentation.View.OutlineView" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.viewstate(v=vs.110).aspx", Name = "System.Activities.Presentation.ViewState" });
                // This copy of System.Activities.Statements is followed immediately by the 67
                // lower-case statement type names. As with the expression names, that grouping
                // exists only through the order of the Add calls and is not recorded anywhere in
                // the entries.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements(v=vs.110).aspx", Name = "System.Activities.Statements" });
                // Statement type names run from addtocollection to writeline in alphabetical
                // order, with repeated names kept next to each other. Like the expression names,
                // they have no namespace prefix. Short names that appear in both runs, such as
                // invokemethod, cannot be told apart by Name alone, only by Link or position.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd648043(v=vs.110).aspx", Name = "addtocollection" });
                // assign is added twice in a row with different Link values. A first-match lookup
                // returns this first one. A lookup that collects matches returns both, in this
                // order, because List<T> keeps insertion order.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.assign(v=vs.110).aspx", Name = "assign" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647739(v=vs.110).aspx", Name = "assign" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.cancellationscope(v=vs.110).aspx", Name = "cancellationscope" });
                // catch is also added twice in a row with different Link values, so the same
                // first-match and collect-all results apply. Its neighbours, cancellationscope
                // before and clearcollection after, keep the run in alphabetical order.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.catch(v=vs.110).aspx", Name = "catch" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647711(v=vs.110).aspx", Name = "catch" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647811(v=vs.110).aspx", Name = "clearcollection" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.compensableactivity(v=vs.110).aspx", Name = "compensableactivity" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.compensate(v=vs.110).aspx", Name = "compensate" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.compensationextension(v=vs.110).aspx", Name = "compensationextension" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.compensationtoken(v=vs.110).aspx", Name = "compensationtoken" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.confirm(v=vs.110).aspx", Name = "confirm" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.createbookmarkscope(v=vs.110).aspx", Name = "createbookmarkscope" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.delay(v=vs.110).aspx", Name = "delay" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.deletebookmarkscope(v=vs.110).aspx", Name = "deletebookmarkscope" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.dowhile(v=vs.110).aspx", Name = "dowhile" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.durabletimerextension(v=vs.110).aspx", Name = "durabletimerextension" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647747(v=vs.110).aspx", Name = "existsincollection" });
                // flowchart, flowdecision, flownode, flowstep and flowswitch share the flow
                // prefix. A StartsWith("flow") filter over the whole list returns exactly these
                // five entries, because no other name begins that way.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.flowchart(v=vs.110).aspx", Name = "flowchart" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.flowdecision(v=vs.110).aspx", Name = "flowdecision" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.flownode(v=vs.110).aspx", Name = "flownode" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.flowstep(v=vs.110).aspx", Name = "flowstep" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/ee390735(v=vs.110).aspx", Name = "flowswitch" });
                // foreach and the later parallelforeach both contain foreach. A Contains filter
                // returns both entries, while StartsWith("foreach") or an exact comparison returns
                // only this one.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647676(v=vs.110).aspx", Name = "foreach" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647899(v=vs.110).aspx", Name = "handlescope" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.if(v=vs.110).aspx", Name = "if" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.interop(v=vs.110).aspx", Name = "interop" });
                // invokeaction is added 17 times in a row, each time with a different Link, the
                // same pattern as invokefunc. By Name alone, a first-match lookup returns this
                // first entry and a collect-all lookup returns all 17. A particular one can be
                // picked only by comparing Link or by index.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.invokeaction(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988216(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd782016(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988375(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987109(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988416(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd779588(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987989(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd781627(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd986592(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd988550(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd780403(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd779800(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd781122(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987604(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd987356(v=vs.110).aspx", Name = "invokeaction" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd779981(v=vs.110).aspx", Name = "invokeaction" });
                // invokedelegate and the invokemethod entry after it follow the invokeaction run
                // in alphabetical order. That invokemethod is the second entry with that Name in
                // the list, so it is reached by Name only when the expression-run entry is skipped
                // or removed.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.invokedelegate(v=vs.110).aspx", Name = "invokedelegate" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.invokemethod(v=vs.110).aspx", Name = "invokemethod" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.nopersistscope(v=vs.110).aspx", Name = "nopersistscope" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.parallel(v=vs.110).aspx", Name = "parallel" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647810(v=vs.110).aspx", Name = "parallelforeach" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.persist(v=vs.110).aspx", Name = "persist" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.pick(v=vs.110).aspx", Name = "pick" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.pickbranch(v=vs.110).aspx", Name = "pickbranch" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647801(v=vs.110).aspx", Name = "removefromcollection" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.rethrow(v=vs.110).aspx", Name = "rethrow" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.sequence(v=vs.110).aspx", Name = "sequence" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.state(v=vs.110).aspx", Name = "state" });
                // state and statemachine share a prefix. StartsWith("state") returns both, while
                // an exact comparison on state returns only the first. The same kind of overlap
                // exists between pick and pickbranch, and between parallel and parallelforeach.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.statemachine(v=vs.110).aspx", Name = "statemachine" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd647669(v=vs.110).aspx", Name = "switch" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.terminateworkflow(v=vs.110).aspx", Name = "terminateworkflow" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.throw(v=vs.110).aspx", Name = "throw" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.timerextension(v=vs.110).aspx", Name = "timerextension" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.transactionscope(v=vs.110).aspx", Name = "transactionscope" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.transition(v=vs.110).aspx", Name = "transition" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.trycatch(v=vs.110).aspx", Name = "trycatch" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.while(v=vs.110).aspx", Name = "while" });
                // workflowterminatedexception starts with workflow, like eight of the
                // service-model type names further down. A StartsWith("workflow") filter over the
                // whole list therefore returns nine entries, not just the service-model ones.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.workflowterminatedexception(v=vs.110).aspx", Name = "workflowterminatedexception" });
                // writeline is the last statement type name. The namespace names that follow are
                // the last four of the third copy, which resumes at Statements.Tracking.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.writeline(v=vs.110).aspx", Name = "writeline" });
                // System.Activities.Statements.Tracking, System.Activities.Tracking,
                // System.Activities.Validation and System.Activities.XamlIntegration complete the
                // third copy. Together with the 29 names added before the statement types, this
                // copy holds all 33 names once.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.tracking(v=vs.110).aspx", Name = "System.Activities.Statements.Tracking" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.tracking(v=vs.110).aspx", Name = "System.Activities.Tracking" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation(v=vs.110).aspx", Name = "System.Activities.Validation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.xamlintegration(v=vs.110).aspx", Name = "System.Activities.XamlIntegration" });
                // The fourth copy of the namespace names begins. It runs for 32 names, through
                // System.Activities.Validation. The validation type names follow, and a single
                // System.Activities.XamlIntegration entry after them completes the copy.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities(v=vs.110).aspx", Name = "System.Activities" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation(v=vs.110).aspx", Name = "System.Activities.Core.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation.factories(v=vs.110).aspx", Name = "System.Activities.Core.Presentation.Factories" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.core.presentation.themes(v=vs.110).aspx", Name = "System.Activities.Core.Presentation.Themes" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.debugger(v=vs.110).aspx", Name = "System.Activities.Debugger" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.debugger.symbol(v=vs.110).aspx", Name = "System.Activities.Debugger.Symbol" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.durableinstancing(v=vs.110).aspx", Name = "System.Activities.DurableInstancing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.dynamicupdate(v=vs.110).aspx", Name = "System.Activities.DynamicUpdate" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressionparser(v=vs.110).aspx", Name = "System.Activities.ExpressionParser" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.expressions(v=vs.110).aspx", Name = "System.Activities.Expressions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.hosting(v=vs.110).aspx", Name = "System.Activities.Hosting" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.persistence(v=vs.110).aspx", Name = "System.Activities.Persistence" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation(v=vs.110).aspx", Name = "System.Activities.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.annotations(v=vs.110).aspx", Name = "System.Activities.Presentation.Annotations" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.converters(v=vs.110).aspx", Name = "System.Activities.Presentation.Converters" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.debug(v=vs.110).aspx", Name = "System.Activities.Presentation.Debug" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.expressions(v=vs.110).aspx", Name = "System.Activities.Presentation.Expressions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.hosting(v=vs.110).aspx", Name = "System.Activities.Presentation.Hosting" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.metadata(v=vs.110).aspx", Name = "System.Activities.Presentation.Metadata" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.model(v=vs.110).aspx", Name = "System.Activities.Presentation.Model" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.propertyediting(v=vs.110).aspx", Name = "System.Activities.Presentation.PropertyEditing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.services(v=vs.110).aspx", Name = "System.Activities.Presentation.Services" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.sqm(v=vs.110).aspx", Name = "System.Activities.Presentation.Sqm" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.toolbox(v=vs.110).aspx", Name = "System.Activities.Presentation.Toolbox" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.validation(v=vs.110).aspx", Name = "System.Activities.Presentation.Validation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.view(v=vs.110).aspx", Name = "System.Activities.Presentation.View" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.view.outlineview(v=vs.110).aspx", Name = "System.Activities.Presentation.View.OutlineView" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.presentation.viewstate(v=vs.110).aspx", Name = "System.Activities.Presentation.ViewState" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements(v=vs.110).aspx", Name = "System.Activities.Statements" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.statements.tracking(v=vs.110).aspx", Name = "System.Activities.Statements.Tracking" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.tracking(v=vs.110).aspx", Name = "System.Activities.Tracking" });
                // This copy of System.Activities.Validation is followed directly by 12 lower-case
                // validation type names. It is the only copy of this namespace entry with type
                // names after it.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation(v=vs.110).aspx", Name = "System.Activities.Validation" });
                // Validation type names run alphabetically from activityvalidationservices to
                // validationsettings. Their Link values spell out full dotted paths. As with the
                // other type runs, Name has no namespace prefix, so a probe must be lower-cased or
                // compared case-insensitively to match.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.activityvalidationservices(v=vs.110).aspx", Name = "activityvalidationservices" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.addvalidationerror(v=vs.110).aspx", Name = "addvalidationerror" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.assertvalidation(v=vs.110).aspx", Name = "assertvalidation" });
                // constraint is added twice in a row with different Link values. A first-match
                // lookup returns this entry, and a collect-all lookup returns both in this order.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.constraint(v=vs.110).aspx", Name = "constraint" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/dd485118(v=vs.110).aspx", Name = "constraint" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.getchildsubtree(v=vs.110).aspx", Name = "getchildsubtree" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.getparentchain(v=vs.110).aspx", Name = "getparentchain" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.getworkflowtree(v=vs.110).aspx", Name = "getworkflowtree" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.validationcontext(v=vs.110).aspx", Name = "validationcontext" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.validationerror(v=vs.110).aspx", Name = "validationerror" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.validationresults(v=vs.110).aspx", Name = "validationresults" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.validation.validationsettings(v=vs.110).aspx", Name = "validationsettings" });
                // This is the fourth and last System.Activities.XamlIntegration entry. It
                // completes the fourth copy of the 33 names, so every System.Activities namespace
                // name now appears four times with the same Link.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.activities.xamlintegration(v=vs.110).aspx", Name = "System.Activities.XamlIntegration" });
                // correlationactionmessagefilter is a lower-case type name whose Link names the
                // System.ServiceModel namespace. It sits before that namespace's own entry, while
                // the other type runs follow their namespace entry. Code that assigns type names
                // to the namespace entry just before them would attach this one to
                // System.Activities.XamlIntegration.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.correlationactionmessagefilter(v=vs.110).aspx", Name = "correlationactionmessagefilter" });
                // System.ServiceModel is the Pascal-cased partner of the earlier
                // system.servicemodel, and its Link differs. Only an ordinal comparison reaches
                // this entry by Name; a case-insensitive first-match lookup returns the earlier
                // lower-case one.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel(v=vs.110).aspx", Name = "System.ServiceModel" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activation(v=vs.110).aspx", Name = "System.ServiceModel.Activation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activation.configuration(v=vs.110).aspx", Name = "System.ServiceModel.Activation.Configuration" });
                // System.ServiceModel.Activities is followed directly by 40 lower-case type names,
                // from callbackcorrelationinitializer to workflowupdateablecontrolclient. The
                // namespace names for its sub-namespaces come only after that run.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities(v=vs.110).aspx", Name = "System.ServiceModel.Activities" });
                // Service-model type names are in alphabetical order and, unlike the expression
                // and statement runs, contain no repeated Name. A lookup by Name in this run finds
                // at most one entry unless the same short name is added elsewhere.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.callbackcorrelationinitializer(v=vs.110).aspx", Name = "callbackcorrelationinitializer" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.channelcachesettings(v=vs.110).aspx", Name = "channelcachesettings" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.contextcorrelationinitializer(v=vs.110).aspx", Name = "contextcorrelationinitializer" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.correlationhandle(v=vs.110).aspx", Name = "correlationhandle" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.correlationinitializer(v=vs.110).aspx", Name = "correlationinitializer" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.correlationscope(v=vs.110).aspx", Name = "correlationscope" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.durableinstancingoptions(v=vs.110).aspx", Name = "durableinstancingoptions" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.hostsettings(v=vs.110).aspx", Name = "hostsettings" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.initializecorrelation(v=vs.110).aspx", Name = "initializecorrelation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.ireceivemessagecallback(v=vs.110).aspx", Name = "ireceivemessagecallback" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.isendmessagecallback(v=vs.110).aspx", Name = "isendmessagecallback" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.iworkflowinstancemanagement(v=vs.110).aspx", Name = "iworkflowinstancemanagement" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.iworkflowupdateableinstancemanagement(v=vs.110).aspx", Name = "iworkflowupdateableinstancemanagement" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.messagecontext(v=vs.110).aspx", Name = "messagecontext" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.querycorrelationinitializer(v=vs.110).aspx", Name = "querycorrelationinitializer" });
                // receive opens six consecutive names with that prefix, through receivesettings. A
                // StartsWith("receive") filter returns those six. ireceivemessagecallback contains
                // receive but does not start with it, so only a Contains filter picks it up as
                // well.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.receive(v=vs.110).aspx", Name = "receive" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.receivecontent(v=vs.110).aspx", Name = "receivecontent" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.receivemessagecontent(v=vs.110).aspx", Name = "receivemessagecontent" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.receiveparameterscontent(v=vs.110).aspx", Name = "receiveparameterscontent" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.receivereply(v=vs.110).aspx", Name = "receivereply" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.receivesettings(v=vs.110).aspx", Name = "receivesettings" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.requestreplycorrelationinitializer(v=vs.110).aspx", Name = "requestreplycorrelationinitializer" });
                // send opens eight consecutive names with that prefix, through sendsettings.
                // serializeroption comes next in alphabetical order but does not start with send,
                // so a StartsWith("send") filter returns exactly those eight.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.send(v=vs.110).aspx", Name = "send" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.sendcontent(v=vs.110).aspx", Name = "sendcontent" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.sendmessagechannelcache(v=vs.110).aspx", Name = "sendmessagechannelcache" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.sendmessagecontent(v=vs.110).aspx", Name = "sendmessagecontent" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.sendparameterscontent(v=vs.110).aspx", Name = "sendparameterscontent" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.sendreceiveextension(v=vs.110).aspx", Name = "sendreceiveextension" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.sendreply(v=vs.110).aspx", Name = "sendreply" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.sendsettings(v=vs.110).aspx", Name = "sendsettings" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.serializeroption(v=vs.110).aspx", Name = "serializeroption" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.transactedreceivescope(v=vs.110).aspx", Name = "transactedreceivescope" });
                // The eight names from workflowcontrolclient to workflowupdateablecontrolclient
                // share the workflow prefix. workflowservice and workflowservicehost also overlap,
                // so StartsWith("workflowservice") returns both of them.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.workflowcontrolclient(v=vs.110).aspx", Name = "workflowcontrolclient" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.workflowcontrolendpoint(v=vs.110).aspx", Name = "workflowcontrolendpoint" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.workflowcreationcontext(v=vs.110).aspx", Name = "workflowcreationcontext" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.workflowhostingendpoint(v=vs.110).aspx", Name = "workflowhostingendpoint" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.workflowhostingresponsecontext(v=vs.110).aspx", Name = "workflowhostingresponsecontext" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.workflowservice(v=vs.110).aspx", Name = "workflowservice" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.workflowservicehost(v=vs.110).aspx", Name = "workflowservicehost" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.workflowupdateablecontrolclient(v=vs.110).aspx", Name = "workflowupdateablecontrolclient" });
                // The remaining 28 entries are Pascal-cased System.ServiceModel sub-namespace
                // names, starting with the System.ServiceModel.Activities children and then the
                // other System.ServiceModel children in alphabetical order. None of these names is
                // repeated anywhere in the list.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.activation(v=vs.110).aspx", Name = "System.ServiceModel.Activities.Activation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.configuration(v=vs.110).aspx", Name = "System.ServiceModel.Activities.Configuration" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.description(v=vs.110).aspx", Name = "System.ServiceModel.Activities.Description" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.presentation(v=vs.110).aspx", Name = "System.ServiceModel.Activities.Presentation" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.presentation.factories(v=vs.110).aspx", Name = "System.ServiceModel.Activities.Presentation.Factories" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.tracking(v=vs.110).aspx", Name = "System.ServiceModel.Activities.Tracking" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.activities.tracking.configuration(v=vs.110).aspx", Name = "System.ServiceModel.Activities.Tracking.Configuration" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.channels(v=vs.110).aspx", Name = "System.ServiceModel.Channels" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.comintegration(v=vs.110).aspx", Name = "System.ServiceModel.ComIntegration" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.configuration(v=vs.110).aspx", Name = "System.ServiceModel.Configuration" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.description(v=vs.110).aspx", Name = "System.ServiceModel.Description" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.diagnostics(v=vs.110).aspx", Name = "System.ServiceModel.Diagnostics" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.discovery(v=vs.110).aspx", Name = "System.ServiceModel.Discovery" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.discovery.configuration(v=vs.110).aspx", Name = "System.ServiceModel.Discovery.Configuration" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.discovery.version11(v=vs.110).aspx", Name = "System.ServiceModel.Discovery.Version11" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.discovery.versionapril2005(v=vs.110).aspx", Name = "System.ServiceModel.Discovery.VersionApril2005" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.discovery.versioncd1(v=vs.110).aspx", Name = "System.ServiceModel.Discovery.VersionCD1" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.dispatcher(v=vs.110).aspx", Name = "System.ServiceModel.Dispatcher" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.msmqintegration(v=vs.110).aspx", Name = "System.ServiceModel.MsmqIntegration" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.peerresolvers(v=vs.110).aspx", Name = "System.ServiceModel.PeerResolvers" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.persistence(v=vs.110).aspx", Name = "System.ServiceModel.Persistence" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.routing(v=vs.110).aspx", Name = "System.ServiceModel.Routing" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.routing.configuration(v=vs.110).aspx", Name = "System.ServiceModel.Routing.Configuration" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.security(v=vs.110).aspx", Name = "System.ServiceModel.Security" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.security.tokens(v=vs.110).aspx", Name = "System.ServiceModel.Security.Tokens" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.syndication(v=vs.110).aspx", Name = "System.ServiceModel.Syndication" });
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.web(v=vs.110).aspx", Name = "System.ServiceModel.Web" });
                // System.ServiceModel.XamlIntegration is the last entry, at index 401. Appending a
                // new Add call after it keeps every existing index unchanged. Inserting a call
                // anywhere earlier shifts all later entries by one position.
                linksSystem.Add(new ActivityLink { Link = "https://msdn.microsoft.com/en-us/library/system.servicemodel.xamlintegration(v=vs.110).aspx", Name = "System.ServiceModel.XamlIntegration" });
            }
            // The method returns the field itself, not a copy. Any Add, Remove or Clear a caller
            // performs on the returned list changes what every later call returns. Because the
            // list is not null at this point, the build block stays skipped on later calls, even
            // if a caller has emptied the list.
            return linksSystem;
        }
    }
}
