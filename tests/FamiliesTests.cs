/*
 * Loads the family plug-ins from the output folder and checks their count, distinct names, two
 * known names, and a catalog GUID and preview for each family.
 */
using System.Collections.Generic;
using System.Linq;
using familyDllTemplate;
using Xunit;

namespace SoltaNia.Tests
{
    public class FamiliesTests
    {
        [Fact]
        public void everyFamilyPluginLoadsFromTheOutputFolderWithItsCatalogEntry()
        {
            List<familyTemplate> families = CommonUtils.getFamiliesListFromDlls();
            Assert.Equal(27, families.Count);
            // Distinct names matter because families are looked up by name.
            Assert.Equal(27, families.Select(f => f.getFamilyName()).Distinct().Count());
            Assert.Contains(families, f => f.getFamilyName() == "Kombi-DU (V5010Y)");
            Assert.Contains(families, f => f.getFamilyName() == "V1810Y");
            foreach (familyTemplate f in families)
            {
                Assert.NotEqual("", DBUtils.getSingleValueStringOrEmpty("families", "GUID", "Name = '" + f.getFamilyName() + "'"));
                Assert.NotNull(f.getPreview());
            }
        }
    }
}
