/*
 * Supplies Razor's MetadataReferenceFeature with the assembly references that runtime compilation
 * needs. For each assembly part it loads the dependency context. For "reference" libraries, the
 * assembly names map to files in the application base directory. Other libraries resolve their own
 * paths, and a part without a context adds its own file. Paths go into one set, and then each file
 * becomes a Roslyn metadata reference.
 */
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Razor.Compilation;
using Microsoft.CodeAnalysis;
using Microsoft.Extensions.DependencyModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.PortableExecutable;

namespace Microsoft.AspNetCore.Mvc.Razor.Compilation
{
    public class ReferencesMetadataReferenceFeatureProvider : IApplicationFeatureProvider<MetadataReferenceFeature>
    {
        public void PopulateFeature(IEnumerable<ApplicationPart> parts, MetadataReferenceFeature feature)
        {
            // The set is case-insensitive, so one file reached by two parts with different casing
            // is referenced only once.
            var referencePaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var assemblyPart in parts.OfType<AssemblyPart>())
            {
                var dependencyContext = DependencyContext.Load(assemblyPart.Assembly);
                if (dependencyContext != null)
                {
                    foreach (var compileLibrary in dependencyContext.CompileLibraries)
                    {
                        if (string.Equals("reference", compileLibrary.Type, StringComparison.OrdinalIgnoreCase))
                        {

                            foreach (var assemblyName in compileLibrary.Assemblies)
                            {
                                // If a named file is absent from the base directory, File.OpenRead
                                // throws later.
                                referencePaths.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName));
                            }
                        }
                        else
                        {
                            foreach (var path in compileLibrary.ResolveReferencePaths())
                            {
                                referencePaths.Add(path);
                            }
                        }
                    }
                }
                else
                {
                    referencePaths.Add(assemblyPart.Assembly.Location);
                }
            }

            foreach (var path in referencePaths)
            {
                feature.MetadataReferences.Add(CreateMetadataReference(path));
            }
        }

        private static MetadataReference CreateMetadataReference(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                // PrefetchMetadata reads the metadata into memory, so the reference stays usable
                // after the stream is disposed.
                var moduleMetadata = ModuleMetadata.CreateFromStream(stream, PEStreamOptions.PrefetchMetadata);
                var assemblyMetadata = AssemblyMetadata.Create(moduleMetadata);
                return assemblyMetadata.GetReference(filePath: path);
            }
        }
    }
}
