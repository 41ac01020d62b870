using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;



namespace familyDllTemplate
{
    /// <summary>
    /// Структура с данными об устанавливаемом семействе.
    /// </summary>
    public struct familyInstanceDescription
    {
        /// <summary>
        /// Во временной директории.
        /// </summary>
        public string filePath;

        /// <summary>
        /// GUID семейства.
        /// </summary>
        public string familyGUID;

        /// <summary>
        /// Имя семейства.
        /// </summary>
        public string familySymbolName;

        /// <summary>
        /// Отображаемое наименование семейства.
        /// </summary>
        public string familySymbolDisplayName;

        /// <summary>
        /// Суфикс для семейства.
        /// </summary>
        public string familySymbolDisplayNameSuffix;

        /// <summary>
        /// ID семейства в базе данных.
        /// </summary>
        public string familySymbolID;

        /// <summary>
        /// ThermoHead. Не используется.
        /// </summary>
        public string thermoHead;

        /// <summary>
        /// Параметры семейства.
        /// </summary>
        public List<parameter> parameters;

        /// <summary>
        /// Entity схемы, по-которой будет распознаваться семейства из меню пользователя.
        /// </summary>
        public Entity entity;

        /// <summary>
        /// Entity схемы для элемента, которому назначен новый тип.
        /// </summary>
        public Entity symbolEntity;
    }
}
