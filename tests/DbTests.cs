/*
 * Exercises the catalog database layer with a throwaway family. Each test instance gets a fresh
 * upper-case GUID under one fixed family name, and Dispose deletes every family row with that
 * name, so a failed test leaves nothing behind. The helper writes a family with a 5 × 4 preview
 * and one symbol with a 7 × 3 graph. The tests read these back, update them, check the fallback to
 * the family's texts and remove them in dependency order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using familyDllTemplate;
using Xunit;

namespace SoltaNia.Tests
{
    /// <summary>DBUtils against the catalog database.</summary>
    public class DbTests : IDisposable
    {
        private const string name = "Тест DBUtils";
        private readonly string guid = Guid.NewGuid().ToString().ToUpper();

        public void Dispose()
        {
            Db.execute("DELETE FROM families WHERE Name = '" + name + "'");
        }

        /// <summary>
        /// Returns the new symbol's row id, looked up by the catalog name 'Тип 1' in the family's
        /// name-to-id map.
        /// </summary>
        private string addFamilyWithSymbol(string symbolComment, string symbolDescription)
        {
            Assert.True(DBUtils.insertNewFamily(name, guid, "test.rfa", new Bitmap(5, 4), "Описание семейства", "Комментарий семейства"));
            string familyId = DBUtils.getSingleValueStringOrEmpty("families", "id", "GUID = '" + guid + "'");
            Assert.True(DBUtils.insertNewSymbol(familyId, "Тип 1", Guid.NewGuid().ToString(), symbolComment, new Bitmap(7, 3), symbolDescription, "Тип Revit 1"));
            return DBUtils.getFamilySymbolsAndIDs(guid)["Тип 1"];
        }

        [Fact]
        public void familySymbolAndParameterAreWrittenAndReadBack()
        {
            string symbolId = addFamilyWithSymbol("Свой комментарий", "Своё описание");
            Assert.Equal(new Size(5, 4), DBUtils.getPreview(guid).Size);
            Assert.Equal(new Size(5, 4), DBUtils.getPreviewByName(name).Size);
            Assert.Equal("test.rfa", DBUtils.getFamilyFile(guid));
            Assert.Equal(new Size(7, 3), DBUtils.getGraph(symbolId).Size);
            // symbolName holds the last insert argument, 'Тип Revit 1', not the catalog name used
            // as the map key.
            Assert.Equal("Тип Revit 1", DBUtils.getSingleValueStringOrEmpty("familySymbols", "symbolName", " Id=" + symbolId));
            Assert.Equal("Свой комментарий", DBUtils.getFamilySymbolComment(symbolId));
            Assert.Equal("Своё описание", DBUtils.getFamilySymbolDescription(symbolId));

            Assert.True(DBUtils.setPreview(guid, new Bitmap(2, 2)));
            Assert.True(DBUtils.setGraph(symbolId, new Bitmap(3, 3)));
            Assert.Equal(new Size(2, 2), DBUtils.getPreview(guid).Size);
            Assert.Equal(new Size(3, 3), DBUtils.getGraph(symbolId).Size);

            int id = Convert.ToInt32(symbolId);
            string numberType = DBUtils.getSingleValueStringOrEmpty("paramtypes", "id", "Name = 'Число'");
            // Parameter types are referenced by their paramtypes id, while the read-back reports
            // the type by name and the symbol flag as given.
            Assert.True(DBUtils.insertParameter(id, Convert.ToInt32(numberType), "Ду", "15", true));
            parameter p = Assert.Single(DBUtils.getParameters(id));
            Assert.Equal(new[] { "Ду", "15", "Число" }, new[] { p.name, p.value, p.type });
            Assert.True(p.isSymbolParam);

            string stringType = DBUtils.getSingleValueStringOrEmpty("paramtypes", "id", "Name = 'Строка'");
            // updateParameter rewrites the type, name, value and symbol flag of the same row, so
            // exactly one parameter remains.
            Assert.True(DBUtils.updateParameter(p.id, stringType, "Серия", "V5000", false));
            p = Assert.Single(DBUtils.getParameters(id));
            Assert.Equal(new[] { "Серия", "V5000", "Строка" }, new[] { p.name, p.value, p.type });
            Assert.False(p.isSymbolParam);

            // Removal goes parameter, then symbol, then family; once the family is gone,
            // getFamilyFile reads an empty string.
            Assert.True(DBUtils.removeParameter(p.id));
            Assert.Empty(DBUtils.getParameters(id));
            Assert.True(DBUtils.removeSymbol(id));
            Assert.Empty(DBUtils.getFamilySymbolsAndIDs(guid));
            Assert.True(DBUtils.removeFamily(name));
            Assert.Equal("", DBUtils.getFamilyFile(guid));
        }

        [Fact]
        public void symbolWithoutCommentOrDescriptionShowsTheFamilys()
        {
            // An empty comment and a null description both make the symbol show the family's
            // comment and description.
            string symbolId = addFamilyWithSymbol("", null);
            Assert.Equal("Комментарий семейства", DBUtils.getFamilySymbolComment(symbolId));
            Assert.Equal("Описание семейства", DBUtils.getFamilySymbolDescription(symbolId));

            Assert.Equal(new[] { "" }, DBUtils._getStringField("familysymbols", "description", "ID = " + symbolId)); // NULL reads as empty

            // A null graph argument leaves the symbol with no graph, and the new comment and
            // description replace the family fallback.
            Assert.True(DBUtils.updateSymbol(Convert.ToInt32(symbolId), "Тип 1", guid, "Свой", null, "Своё", "Тип Revit 2"));
            Assert.Equal("Свой", DBUtils.getFamilySymbolComment(symbolId));
            Assert.Equal("Своё", DBUtils.getFamilySymbolDescription(symbolId));
            Assert.Null(DBUtils.getGraph(symbolId));
        }

        [Fact]
        public void writesWithEmptyRequiredFieldsAreRefused()
        {
            // Each write leaves one required field empty: family name, family file, the symbol's
            // third argument, and the parameter value. All are refused, and no family row appears.
            Assert.False(DBUtils.insertNewFamily("", guid, "test.rfa", null, "", ""));
            Assert.False(DBUtils.insertNewFamily(name, guid, "", null, "", ""));
            Assert.False(DBUtils.insertNewSymbol("1", "Тип", "", "", null, "", "Тип"));
            Assert.False(DBUtils.insertParameter(1, 1, "Ду", "", false));
            Assert.Equal("", DBUtils.getFamilyFile(guid));
        }
    }
}
