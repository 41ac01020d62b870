/*
 * Static MySQL data access for a catalogue of families, their symbols in familysymbols, and
 * per-symbol parameters joined to Paramtypes. Each method gets its connection from getConnString,
 * except that getPreview may be handed one. The connection is opened for the call and closed
 * afterwards. Writes go through the _executeSQLCommand overloads, which show errors in a message
 * box and return false. The read methods swallow errors and return null, an empty string or an
 * empty collection. Images are stored as BMP bytes next to a separate size column, which
 * _getBitmap uses to size its read buffer.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using familyDllTemplate;


namespace SoltaNia
{
    public class DBUtils
    {
        /// <summary>
        /// Pooling is turned off, so each Open makes a fresh server connection instead of reusing
        /// one.
        /// </summary>
        public static string getConnString() {
            return "server=localhost; port=3307; user id=honeywell; password=\"<password>\"; database=honeywell; pooling=false";
        }

        /// <summary>
        /// A null value becomes an empty string; any other value has its special characters escaped
        /// by MySqlHelper.EscapeString. This lets the value sit inside the double-quoted literals
        /// that the getters and setters build into their conditions.
        /// </summary>
        private static string _escape(string value) {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        #region SQLCommandExecuter

        /// <summary>
        /// Runs a raw SQL string with no parameters on a new connection. An empty command returns
        /// false before anything is opened. Within this class only removeSymbol calls this
        /// overload.
        /// </summary>
        private static bool _executeSQLCommand(string command) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            if (command.Length == 0) return false;
            try {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(command, conn);
                cmd.ExecuteNonQuery();
            } catch (Exception e) {
                MessageBox.Show(e.Message, "Ошибка!", MessageBoxButtons.OK);
                return false;
            } finally {
                if (conn.State == System.Data.ConnectionState.Open) {
                    conn.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Runs a prepared command on the connection it already carries. That connection must still
        /// be closed, since Open is called unconditionally. Errors from opening or executing are
        /// shown and return false. True means the statement ran, not that any row changed.
        /// </summary>
        private static bool _executeSQLCommand(MySqlCommand command) {
            MySqlConnection conn = command.Connection;
            try {
                conn.Open();
                command.ExecuteNonQuery();
            } catch (Exception e) {
                MessageBox.Show(e.Message, "Ошибка!", MessageBoxButtons.OK);
                return false;
            } finally {
                if (conn.State == System.Data.ConnectionState.Open) {
                    conn.Close();
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Only MySqlException counts as unreachable; other exception types reach the caller. On
        /// success the probe connection is closed at once.
        /// </summary>
        public static bool isDBAccessible() {
            MySqlConnection conn;
            try {
                conn = new MySqlConnection(getConnString());
                conn.Open();
            } catch (MySqlException) {
                return false;
            }
            if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            return true;
        }

        /// <summary>
        /// The GUID is escaped and quoted into the WHERE clause. A connection passed in is reused,
        /// but _getBitmap closes it afterwards, so the caller gets it back closed.
        /// </summary>
        public static Bitmap getPreview(string familyGUID, MySqlConnection connection = null) {
            return _getBitmap("families", "Preview", "previewSize", "GUID = \"" + _escape(familyGUID) + "\"", connection);
        }

        public static Bitmap getPreviewByName(string familyName) {
            return _getBitmap("families", "Preview", "previewSize", "Name = \"" + _escape(familyName) + "\"", null);
        }

        /// <summary>
        /// Symbols are matched on their ID column, the same value getFamilySymbolsAndIDs returns as
        /// each dictionary value.
        /// </summary>
        public static Bitmap getGraph(string familySymbolID) {
            return _getBitmap("familysymbols", "Graph", "graphSize", "ID = \"" + _escape(familySymbolID) + "\"", null);
        }

        /// <summary>
        /// Returns true even when no family has that GUID, because an UPDATE that matches no rows
        /// raises no error.
        /// </summary>
        public static bool setPreview(string familyGUID, Bitmap bmp) {
            return _setBitmap("families", "Preview", "previewSize", "GUID = \"" + _escape(familyGUID) + "\"", bmp);
        }

        public static bool setGraph(string familySymbolID, Bitmap bmp) {
            return _setBitmap("familysymbols", "Graph", "graphSize", "ID = \"" + _escape(familySymbolID) + "\"", bmp);
        }

        #region BitMap_getter
        /// <summary>
        /// Запрашивает из базы данных картинку в bitmap формате
        /// </summary>
        /// <param name="table">таблица из которой будет запрашиваться картинка</param>
        /// <param name="field">имя поля содержащего картинку</param>
        /// <param name="sizeField">имя поля содержащего размер бинарных данных</param>
        /// <param name="condition">сондиция для получение картинки, если вернется более одной записи
        /// метод вернет информацию по первой записи</param>
        /// <param name="connection">класс соединения, если не задано или неверно то будет создан новый</param>
        /// <returns>при удачном запросе возвращенное изображение, если получить не удалось - null</returns>
        private static Bitmap _getBitmap(string table, string field, string sizeField, string condition, MySqlConnection connection = null) {
            // The connection is created before the argument checks, but it is not opened when an
            // empty argument makes the method return null.
            if (connection == null) connection = new MySqlConnection(getConnString());
            MySqlDataReader MyDBReader = null;
            Bitmap bmp = null;
            if (table.Length == 0 || field.Length == 0 || sizeField.Length == 0 || condition.Length == 0) return bmp;
            try {
                // Only a closed connection is opened; one in any other state is used as given.
                if (connection.State == System.Data.ConnectionState.Closed) connection.Open();
                // Table, field names and condition are placed straight into the statement text, so
                // the condition must already be escaped, as the public getters do.
                string command = string.Format("SELECT {0}, {1} FROM {2} WHERE {3}",
                    field, sizeField, table, condition);
                MySqlCommand cmd = new MySqlCommand(command, connection);
                MyDBReader = cmd.ExecuteReader();
                // When several rows match, only the first is read.
                if (MyDBReader.HasRows) {
                    MyDBReader.Read();
                    // The size column decides how many bytes are copied. With a stored size of 0
                    // the buffer is empty, the Bitmap constructor throws, and the empty catch
                    // turns that into a null result.
                    int dataSize = MyDBReader.GetInt32(MyDBReader.GetOrdinal(sizeField));
                    byte[] rawData = new byte[dataSize];
                    MyDBReader.GetBytes(MyDBReader.GetOrdinal(field), 0, rawData, 0, dataSize);
                    MemoryStream stream = new MemoryStream(rawData);
                    bmp = new Bitmap(stream);
                }
            } catch { } finally {
                // The reader is closed before the connection, and the connection is closed whether
                // it was created here or passed in.
                if (MyDBReader != null && !MyDBReader.IsClosed) MyDBReader.Close();
                if (connection.State == System.Data.ConnectionState.Open) connection.Close();
            }
            return bmp;
        }
        #endregion
        #region SETTERS

        /// <summary>
        /// Saves the bitmap as BMP into memory and writes the bytes and their length in one UPDATE.
        /// This keeps the size column that _getBitmap relies on in step with the image. bmp must
        /// not be null, since Save is called on it unchecked. Only the image and size travel as
        /// parameters; table, field and condition go into the text.
        /// </summary>
        private static bool _setBitmap(string table, string field, string sizeField, string condition, Bitmap bmp) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            MemoryStream mStream = new MemoryStream();
            if (table.Length == 0 || field.Length == 0 || sizeField.Length == 0 || condition.Length == 0) return false;
            bmp.Save(mStream, System.Drawing.Imaging.ImageFormat.Bmp);
            string command = string.Format("UPDATE {0} SET {1} = @val, {2} = @size WHERE {3}",
                            table, field, sizeField, condition);
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@val", mStream.ToArray());
            cmd.Parameters.AddWithValue("@size", mStream.Length);
            return _executeSQLCommand(cmd);
        }

        /// <summary>
        /// Rewrites every listed column of the family row matched by Name. A null preview sets
        /// PreviewSize to 0 and passes null for the image. familyName, GUID and filePath must be
        /// non-null and non-empty; an empty one returns false before any query runs.
        /// </summary>
        public static bool updateFamily(string familyName, string GUID, string filePath, Image preview, string description, string comment) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            MemoryStream mStream = new MemoryStream();
            if (familyName.Length == 0 || GUID.Length == 0 || filePath.Length == 0) return false;
            if (preview != null) preview.Save(mStream, System.Drawing.Imaging.ImageFormat.Bmp);
            string command = @"UPDATE families SET GUID=@guid, Path=@path, Comment=@comment, 
                                                    Preview=@preview, PreviewSize=@previewSize, description=@description
                                                    WHERE Name = @name";
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@guid", GUID);
            cmd.Parameters.AddWithValue("@path", filePath);
            cmd.Parameters.AddWithValue("@comment", comment);
            cmd.Parameters.AddWithValue("@preview", preview == null ? null : mStream.ToArray());
            cmd.Parameters.AddWithValue("@previewSize", preview == null ? 0 : mStream.Length);
            cmd.Parameters.AddWithValue("@description", description);
            cmd.Parameters.AddWithValue("@name", familyName);
            return _executeSQLCommand(cmd);
        }

        /// <summary>
        /// Same column set and preview handling as updateFamily, but inserts a new row. The new
        /// row's id is not returned.
        /// </summary>
        public static bool insertNewFamily(string familyName, string GUID, string filePath, Image preview, string description, string comment) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            MemoryStream mStream = new MemoryStream();
            if (familyName.Length == 0 || GUID.Length == 0 || filePath.Length == 0) return false;
            if (preview != null) preview.Save(mStream, System.Drawing.Imaging.ImageFormat.Bmp);
            string command = @"INSERT INTO families (Name, GUID, Path, Comment, Preview, PreviewSize, description)
                                                    VALUES (@name, @guid, @path, @comment, @preview, @previewSize, @description)";
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@name", familyName);
            cmd.Parameters.AddWithValue("@guid", GUID);
            cmd.Parameters.AddWithValue("@path", filePath);
            cmd.Parameters.AddWithValue("@comment", comment);
            cmd.Parameters.AddWithValue("@preview", preview == null ? null : mStream.ToArray());
            cmd.Parameters.AddWithValue("@previewSize", preview == null ? 0 : mStream.Length);
            cmd.Parameters.AddWithValue("@description", description);
            return _executeSQLCommand(cmd);
        }

        /// <summary>
        /// Deletes every families row with exactly this name. An empty name returns false without a
        /// query.
        /// </summary>
        public static bool removeFamily(string familyName) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            if (familyName.Length == 0) return false;
            string command = "DELETE FROM families WHERE Name = @name";
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@name", familyName);
            return _executeSQLCommand(cmd);
        }

        /// <summary>
        /// familyId arrives as text and is converted with Convert.ToInt32 outside any try.
        /// Non-numeric text therefore throws to the caller instead of returning false. The graph is
        /// stored as BMP bytes with their length, or as null with size 0.
        /// </summary>
        public static bool insertNewSymbol(string familyId, string displayName, string GUID, string comment, Image graph, string description, string symbolName) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            MemoryStream mStream = new MemoryStream();
            if (familyId.Length == 0 || displayName.Length == 0 || GUID.Length == 0 || symbolName.Length == 0) return false;
            if (graph != null) graph.Save(mStream, System.Drawing.Imaging.ImageFormat.Bmp);
            string command = @"INSERT INTO familySymbols (familyId, displayName, GUID, Comment, Graph, GraphSize, description, symbolName)
                                                VALUES (@familyId, @displayName, @guid, @comment, @graph, @graphSize, @description, @symbolName)";
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@familyId", Convert.ToInt32(familyId));
            cmd.Parameters.AddWithValue("@displayName", displayName);
            cmd.Parameters.AddWithValue("@guid", GUID);
            cmd.Parameters.AddWithValue("@comment", comment);
            cmd.Parameters.AddWithValue("@graph", graph == null ? null : mStream.ToArray());
            cmd.Parameters.AddWithValue("@graphSize", graph == null ? 0 : mStream.Length);
            cmd.Parameters.AddWithValue("@description", description);
            cmd.Parameters.AddWithValue("@symbolName", symbolName);
            return _executeSQLCommand(cmd);
        }

        /// <summary>
        /// Matches the row by symbolId and rewrites all listed columns. Only displayName and GUID
        /// are checked for being non-empty.
        /// </summary>
        public static bool updateSymbol(int symbolId, string displayName, string GUID, string comment, Image graph, string description, string symbolName) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            MemoryStream mStream = new MemoryStream();
            if (displayName.Length == 0 || GUID.Length == 0) return false;
            if (graph != null) graph.Save(mStream, System.Drawing.Imaging.ImageFormat.Bmp);
            string command = @"UPDATE familySymbols SET displayName=@displayName, GUID=@guid, Comment=@comment,
                                                Graph=@graph, GraphSize=@graphSize, description=@description, symbolName=@symbolName
                                                WHERE Id=@id";
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@displayName", displayName);
            cmd.Parameters.AddWithValue("@guid", GUID);
            cmd.Parameters.AddWithValue("@comment", comment);
            cmd.Parameters.AddWithValue("@graph", graph == null ? null : mStream.ToArray());
            cmd.Parameters.AddWithValue("@graphSize", graph == null ? 0 : mStream.Length);
            cmd.Parameters.AddWithValue("@description", description);
            cmd.Parameters.AddWithValue("@Id", symbolId);
            cmd.Parameters.AddWithValue("@symbolName", symbolName);
            return _executeSQLCommand(cmd);
        }

        /// <summary>
        /// The integer id is formatted directly into the text, and the string overload of
        /// _executeSQLCommand runs it on its own connection.
        /// </summary>
        public static bool removeSymbol(int symbolId) {
            string command = string.Format("DELETE FROM familySymbols WHERE Id = {0}", symbolId);
            return _executeSQLCommand(command);
        }

        /// <summary>
        /// isFamilySymbolParam is stored as 0 or 1 through Convert.ToInt32, and getParameters reads
        /// it back with GetBoolean. An empty name or value returns false without a query.
        /// </summary>
        public static bool insertParameter(int familySymbolId, int parameterTypeId, string name, string value, bool isFamilySymbolParam) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            if (name.Length == 0 || value.Length == 0) return false;
            string command = @"INSERT INTO parameters (name, idParameterType, Value, idFamilySymbol, isFamilySymbolParam)
                                                    VALUES (@name, @idParameterType, @value, @idFamilySymbol, @isFamilySymbolParam)";
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@name", name);
            cmd.Parameters.AddWithValue("@idParameterType", parameterTypeId);
            cmd.Parameters.AddWithValue("@value", value);
            cmd.Parameters.AddWithValue("@idFamilySymbol", familySymbolId);
            cmd.Parameters.AddWithValue("@isFamilySymbolParam", Convert.ToInt32(isFamilySymbolParam));
            return _executeSQLCommand(cmd);
        }

        /// <summary>
        /// The id is sent as a string parameter, and no empty check is made before the query runs.
        /// </summary>
        public static bool removeParameter(string id) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            string command = "DELETE FROM parameters WHERE id = @id";
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@id", id);
            return _executeSQLCommand(cmd);
        }

        /// <summary>
        /// Unlike insertParameter, this accepts an empty name and value. It passes both ids as
        /// strings, leaving their type conversion to MySQL.
        /// </summary>
        public static bool updateParameter(string id, string parameterTypeId, string name, string value, bool isFamilySymbolParam) {
            MySqlConnection conn = new MySqlConnection(getConnString());
            string command = @"UPDATE parameters SET Name=@Name, value=@value, idParameterType=@idParameterType, isFamilySymbolParam=@isFamilySymbolParam  
                                                WHERE id=@id";
            MySqlCommand cmd = new MySqlCommand(command, conn);
            cmd.Parameters.AddWithValue("@Name", name);
            cmd.Parameters.AddWithValue("@value", value);
            cmd.Parameters.AddWithValue("@idParameterType", parameterTypeId);
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@isFamilySymbolParam", Convert.ToInt32(isFamilySymbolParam));
            return _executeSQLCommand(cmd);
        }

        #endregion
        #region GETTERS
        /// <summary>
        /// Joins each parameter to Paramtypes, so type receives the type's name rather than its id.
        /// The catch is empty, so an error while reading ends the loop and returns the parameters
        /// read so far.
        /// </summary>
        public static List<familyDllTemplate.parameter> getParameters(int familySymbolId) {
            List<familyDllTemplate.parameter> pList = new List<familyDllTemplate.parameter>();
            MySqlConnection conn = new MySqlConnection(getConnString());
            MySqlDataReader MyDBReader = null;
            try {
                conn.Open();
                string command = string.Format(@"SELECT Parameters.Id, Parameters.Name, Parameters.Value, Parameters.isFamilySymbolParam, Paramtypes.Name AS TypeName
                                            FROM Parameters JOIN Paramtypes ON Parameters.idParameterType = Paramtypes.id
                                            WHERE Parameters.idFamilySymbol = {0}", familySymbolId);
                MySqlCommand cmd = new MySqlCommand(command, conn);
                MyDBReader = cmd.ExecuteReader();
                if (MyDBReader.HasRows) {
                    while (MyDBReader.Read()) {
                        familyDllTemplate.parameter p = new familyDllTemplate.parameter();
                        p.id = MyDBReader.GetString(MyDBReader.GetOrdinal("Id"));
                        p.name = MyDBReader.GetString(MyDBReader.GetOrdinal("Name"));
                        p.value = MyDBReader.GetString(MyDBReader.GetOrdinal("Value"));
                        p.type = MyDBReader.GetString(MyDBReader.GetOrdinal("TypeName"));
                        p.isSymbolParam = MyDBReader.GetBoolean(MyDBReader.GetOrdinal("isFamilySymbolParam"));
                        pList.Add(p);
                    }
                }
            } catch {
            } finally {
                if (MyDBReader != null && !MyDBReader.IsClosed) MyDBReader.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }
            return pList;
        }

        /// <summary>
        /// Maps each symbol's display name to its ID for the family with the given GUID, skipping
        /// rows whose name is empty. If a display name repeats, Dictionary.Add throws and the empty
        /// catch returns only the entries added before it.
        /// </summary>
        public static Dictionary<string, string> getFamilySymbolsAndIDs(string familyGUID) {
            Dictionary<string, string> symbols = new Dictionary<string, string>();
            MySqlConnection conn = new MySqlConnection(getConnString());
            MySqlDataReader MyDBReader = null;
            if (familyGUID.Length == 0) return symbols;
            try {
                conn.Open();
                string command = @"SELECT familysymbols.displayName, familysymbols.ID FROM familysymbols JOIN families ON familysymbols.familyId = families.id WHERE families.GUID = @guid";
                MySqlCommand cmd = new MySqlCommand(command, conn);
                cmd.Parameters.AddWithValue("@guid", familyGUID);
                MyDBReader = cmd.ExecuteReader();
                if (MyDBReader.HasRows) {
                    while (MyDBReader.Read()) {
                        string name = MyDBReader.GetString(MyDBReader.GetOrdinal("displayName"));
                        string id = MyDBReader.GetString(MyDBReader.GetOrdinal("ID"));
                        if (name.Length > 0) symbols.Add(name, id);
                    }
                }
            } catch {
            } finally {
                if (MyDBReader != null && !MyDBReader.IsClosed) MyDBReader.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }
            return symbols;
        }

        /// <summary>
        /// Returns the symbol's own comment, or its family's comment when the symbol's is NULL or
        /// empty. The fallback query runs through _getStringField on a second connection while this
        /// reader is still open. For example, a symbol with an empty comment and familyId 7 yields
        /// the comment of the families row with id = 7.
        /// </summary>
        public static string getFamilySymbolComment(string familySymbolID) {
            string comment = "";
            MySqlConnection conn = new MySqlConnection(getConnString());
            MySqlDataReader MyDBReader = null;
            if (familySymbolID.Length == 0) return comment;
            try {
                conn.Open();
                string command = @"SELECT familyId, comment FROM familySymbols WHERE id = @id";
                MySqlCommand cmd = new MySqlCommand(command, conn);
                cmd.Parameters.AddWithValue("@id", familySymbolID);
                MyDBReader = cmd.ExecuteReader();
                if (MyDBReader.HasRows) {
                    MyDBReader.Read();
                    if (MyDBReader.IsDBNull(MyDBReader.GetOrdinal("comment")) || MyDBReader.GetString(MyDBReader.GetOrdinal("comment")) == "") {
                        // GetValue(...).ToString() turns the numeric familyId into text for the
                        // condition string.
                        string familyId = MyDBReader.GetValue(MyDBReader.GetOrdinal("familyId")).ToString();
                        List<string> comments = _getStringField("families", "comment", "id = " + familyId);
                        // An empty fallback result leaves the comment as an empty string.
                        if (comments.Capacity > 0) comment = comments[0];
                    } else {
                        comment = MyDBReader.GetString(MyDBReader.GetOrdinal("comment"));
                    }
                }
            } catch {
            } finally {
                if (MyDBReader != null && !MyDBReader.IsClosed) MyDBReader.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }
            return comment;
        }

        /// <summary>
        /// Returns the Path of the first family with that GUID, or an empty string when none
        /// matches or the query fails.
        /// </summary>
        public static string getFamilyFile(string familyGUID) {
            List<string> paths = _getStringField("families", "Path", "GUID = \"" + _escape(familyGUID) + "\"");
            if (paths.Count == 0) return "";
            return paths[0];
        }

        /// <summary>
        /// Same fallback as getFamilySymbolComment, applied to the description column.
        /// </summary>
        public static string getFamilySymbolDescription(string familySymbolID) {
            string description = "";
            MySqlConnection conn = new MySqlConnection(getConnString());
            MySqlDataReader MyDBReader = null;
            if (familySymbolID.Length == 0) return description;
            try {
                conn.Open();
                string command = @"SELECT familyId, description FROM familySymbols WHERE id = @id";
                MySqlCommand cmd = new MySqlCommand(command, conn);
                cmd.Parameters.AddWithValue("@id", familySymbolID);
                MyDBReader = cmd.ExecuteReader();
                if (MyDBReader.HasRows) {
                    MyDBReader.Read();
                    if (MyDBReader.IsDBNull(MyDBReader.GetOrdinal("description")) || MyDBReader.GetString(MyDBReader.GetOrdinal("description")) == "") {
                        string familyId = MyDBReader.GetValue(MyDBReader.GetOrdinal("familyId")).ToString();
                        List<string> descriptions = _getStringField("families", "description", "id = " + familyId);
                        if (descriptions.Capacity > 0) description = descriptions[0];
                    } else {
                        description = MyDBReader.GetString(MyDBReader.GetOrdinal("description"));
                    }
                }
            } catch {
            } finally {
                if (MyDBReader != null && !MyDBReader.IsClosed) MyDBReader.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }
            return description;
        }


        /// <summary>
        /// Возвращает первую строку из запроса, или пустую строку если такой строки не существует
        /// </summary>
        public static string getSingleValueStringOrEmpty(string table, string field, string condition) {
            // NULL values arrive here as empty strings, so a NULL first row is indistinguishable
            // from no rows.
            List<string> values = _getStringField(table, field, condition);
            if (values.Count == 0) return "";
            return values[0];
        }

        /// <summary>
        /// Public despite the leading underscore. Builds SELECT field FROM table, adding WHERE only
        /// when condition is non-empty, so an empty condition returns every row. condition must not
        /// be null, because its Length is read. field must be a plain column name, since GetOrdinal
        /// looks it up by that exact text. NULL values become empty strings so list positions match
        /// rows, and an error returns the values collected so far.
        /// </summary>
        public static List<string> _getStringField(string table, string field, string condition) {
            List<string> values = new List<string>();
            MySqlConnection conn = new MySqlConnection(getConnString());
            MySqlDataReader MyDBReader = null;

            if (table.Length == 0 || field.Length == 0) return values;

            try {
                conn.Open();
                string command = "";
                if (condition.Length > 0) {
                    command = string.Format("SELECT {0} FROM {1} WHERE {2}",
                          field, table, condition);
                } else {
                    command = string.Format("SELECT {0} FROM {1}",
                    field, table);
                }
                MySqlCommand cmd = new MySqlCommand(command, conn);
                MyDBReader = cmd.ExecuteReader();
                if (MyDBReader.HasRows) {
                    while (MyDBReader.Read()) {
                        values.Add(MyDBReader.IsDBNull(MyDBReader.GetOrdinal(field)) ? "" : MyDBReader.GetString(MyDBReader.GetOrdinal(field)));
                    }
                }
            } catch {
            } finally {
                if (MyDBReader != null && !MyDBReader.IsClosed) MyDBReader.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }
            return values;
        }
        #endregion
    }

}
