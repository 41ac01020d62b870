// Revit stand-in (not Autodesk's code): the Autodesk.Revit.DB members that SoltaNia and the family
// plug-ins call, with Revit 2014 signatures and a plain in-memory behaviour. Revit itself is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Automatic, Manual, ReadOnly }
    public enum RegenerationOption { Automatic, Manual }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { Option = option; }
        public RegenerationOption Option { get; private set; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>The application: raises DocumentChanged when elements are added.</summary>
    public class Application
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        internal void raiseDocumentChanged(Autodesk.Revit.DB.Document doc, ICollection<Autodesk.Revit.DB.ElementId> added)
        {
            if (DocumentChanged != null)
                DocumentChanged(this, new DocumentChangedEventArgs(doc, added));
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public class DocumentChangedEventArgs : EventArgs
    {
        private readonly ICollection<Autodesk.Revit.DB.ElementId> _added;
        internal DocumentChangedEventArgs(Autodesk.Revit.DB.Document doc, ICollection<Autodesk.Revit.DB.ElementId> added)
        {
            Document = doc;
            _added = added;
        }
        public Autodesk.Revit.DB.Document Document { get; private set; }
        public ICollection<Autodesk.Revit.DB.ElementId> GetAddedElementIds() { return new List<Autodesk.Revit.DB.ElementId>(_added); }
    }
}

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus { Started, RolledBack, Committed }
    public enum DisplayUnitType { DUT_MILLIMETERS }

    public class ElementId : IEquatable<ElementId>
    {
        public ElementId(int id) { IntegerValue = id; }
        public int IntegerValue { get; private set; }
        public bool Equals(ElementId other) { return other != null && other.IntegerValue == IntegerValue; }
        public override bool Equals(object obj) { return Equals(obj as ElementId); }
        public override int GetHashCode() { return IntegerValue; }
        public override string ToString() { return IntegerValue.ToString(); }
    }

    /// <summary>A document: its elements by ElementId, in memory.</summary>
    public class Document
    {
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private int _nextId = 1;

        public Document() : this(new Application()) { }
        public Document(Application app) { Application = app; }

        public Application Application { get; private set; }

        public Element GetElement(ElementId id)
        {
            Element e;
            return id != null && _elements.TryGetValue(id, out e) ? e : null;
        }

        /// <summary>Loads a type of a family file: fails when the file does not exist, else adds (or reuses) the type of that name.</summary>
        public bool LoadFamilySymbol(string filename, string symbolName, out FamilySymbol symbol)
        {
            symbol = null;
            // The family file is not read here: the family name is the file name without its
            // extension, and any symbolName is taken as present. Revit returns false when the
            // family has no type of that name.
            if (!File.Exists(filename))
                return false;
            string family = Path.GetFileNameWithoutExtension(filename);
            symbol = Elements.OfType<FamilySymbol>().FirstOrDefault(s => s.FamilyName == family && s.Name == symbolName);
            if (symbol == null)
                symbol = (FamilySymbol)add(new FamilySymbol(family, symbolName));
            return true;
        }

        public IEnumerable<Element> Elements { get { return _elements.Values; } }

        /// <summary>A transaction is open.</summary>
        public bool IsModifiable { get; internal set; }

        internal Element add(Element e)
        {
            e.Id = new ElementId(_nextId++);
            e.Document = this;
            _elements[e.Id] = e;
            return e;
        }
    }

    public class Element
    {
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        private readonly Dictionary<Guid, Entity> _entities = new Dictionary<Guid, Entity>();

        public virtual string Name { get; set; }
        public ElementId Id { get; internal set; }
        public Document Document { get; internal set; }
        public IEnumerable<Parameter> Parameters { get { return _parameters.Values; } }

        /// <summary>Parameters are made on first request: the family file's parameters are not read.</summary>
        public Parameter get_Parameter(string name)
        {
            Parameter p;
            // A name the element lacks gets a new, empty parameter here, where Revit returns null.
            if (!_parameters.TryGetValue(name, out p))
                _parameters[name] = p = new Parameter(this, name);
            return p;
        }

        public Entity GetEntity(Schema schema)
        {
            Entity e;
            return _entities.TryGetValue(schema.GUID, out e) ? new Entity(e) : new Entity();
        }

        public void SetEntity(Entity entity)
        {
            _entities[entity.Schema.GUID] = new Entity(entity);
        }

        public IEnumerable<Entity> Entities { get { return _entities.Values; } }
    }

    public class ElementType : Element
    {
        public string FamilyName { get; internal set; }

        /// <summary>
        /// No check is made that the name is free or that a transaction is open; Revit throws for a
        /// name already in use and for a change made outside a transaction.
        /// </summary>
        public virtual ElementType Duplicate(string name)
        {
            FamilySymbol copy = new FamilySymbol(FamilyName, name);
            foreach (Parameter p in Parameters)
                copy.get_Parameter(p.Definition.Name).copyFrom(p);
            return (ElementType)Document.add(copy);
        }
    }

    public class FamilySymbol : ElementType
    {
        internal FamilySymbol(string familyName, string name)
        {
            FamilyName = familyName;
            Name = name;
        }
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance(FamilySymbol symbol) { Symbol = symbol; }
        public FamilySymbol Symbol { get; set; }
        public override string Name { get { return Symbol.Name; } set { } }

        internal static FamilyInstance place(Document doc, FamilySymbol symbol)
        {
            return (FamilyInstance)doc.add(new FamilyInstance(symbol));
        }
    }

    public class Definition
    {
        internal Definition(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>A parameter: Set stores the value, AsString gives it as text.</summary>
    public class Parameter
    {
        private object _value;

        internal Parameter(Element element, string name)
        {
            Element = element;
            Definition = new Definition(name);
        }

        public Element Element { get; private set; }
        public Definition Definition { get; private set; }
        public bool HasValue { get { return _value != null; } }

        /// <summary>
        /// Every Set stores its value and returns true here, whatever the parameter's storage type
        /// and whether a transaction is open. Revit returns false on a type mismatch and throws
        /// outside a transaction.
        /// </summary>
        public bool Set(string value) { return store(value); }
        public bool Set(double value) { return store(value); }
        public bool Set(int value) { return store(value); }
        public bool Set(ElementId value) { return store(value); }

        public string AsString() { return _value == null ? null : Convert.ToString(_value); }

        private bool store(object value)
        {
            _value = value;
            return true;
        }

        internal void copyFrom(Parameter p)
        {
            store(p._value);
        }
    }

    /// <summary>Changes apply at once: there is nothing to undo in memory. As in Revit, one transaction
    /// at a time is open in a document: another cannot start inside it.</summary>
    public class Transaction
    {
        private readonly Document _doc;

        public Transaction(Document document) { _doc = document; }

        public TransactionStatus Start(string name)
        {
            if (_doc.IsModifiable)
                throw new InvalidOperationException("Starting a new transaction is not permitted: another transaction is open.");
            _doc.IsModifiable = true;
            return TransactionStatus.Started;
        }
        public TransactionStatus Commit() { _doc.IsModifiable = false; return TransactionStatus.Committed; }
        /// <summary>
        /// Rolling back only clears IsModifiable, so changes made inside the transaction remain,
        /// whereas Revit undoes them.
        /// </summary>
        public TransactionStatus RollBack() { _doc.IsModifiable = false; return TransactionStatus.RolledBack; }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document _doc;
        private Type _type = typeof(Element);

        public FilteredElementCollector(Document document) { _doc = document; }

        public FilteredElementCollector OfClass(Type type)
        {
            // Each OfClass call replaces the previous class here, where Revit narrows the
            // collector by every filter applied.
            _type = type;
            return this;
        }

        public IEnumerator<Element> GetEnumerator()
        {
            // With no OfClass call, every element is listed here; Revit throws when a collector
            // with no filter is iterated.
            return _doc.Elements.Where(e => _type.IsInstanceOfType(e)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ElementSet : IEnumerable
    {
        private readonly List<Element> _elements = new List<Element>();
        public int Size { get { return _elements.Count; } }
        public bool Insert(Element e) { _elements.Add(e); return true; }
        public IEnumerator GetEnumerator() { return _elements.GetEnumerator(); }
    }

    public static class UnitUtils
    {
        /// <summary>Revit keeps lengths in feet.</summary>
        public static double ConvertToInternalUnits(double value, DisplayUnitType unit)
        {
            return value / 304.8;
        }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel { Public, Vendor, Application }

    public class Field
    {
        internal Field(string name) { FieldName = name; }
        public string FieldName { get; private set; }
    }

    public class Schema
    {
        internal readonly Dictionary<string, Field> fields = new Dictionary<string, Field>();

        internal Schema(Guid guid, string name)
        {
            GUID = guid;
            SchemaName = name;
        }
        public Guid GUID { get; private set; }
        public string SchemaName { get; private set; }

        /// <summary>The schema built with this GUID, or null.</summary>
        public static Schema Lookup(Guid guid) { return SchemaBuilder.lookup(guid); }

        public Field GetField(string name)
        {
            Field f;
            return fields.TryGetValue(name, out f) ? f : null;
        }
    }

    public class FieldBuilder
    {
        internal FieldBuilder(string name) { this.name = name; }
        internal readonly string name;
        public FieldBuilder SetDocumentation(string documentation) { return this; }
    }

    /// <summary>Builds a schema; the same GUID gives the same Schema. Access levels and vendor are not checked.</summary>
    public class SchemaBuilder
    {
        private static readonly Dictionary<Guid, Schema> _schemas = new Dictionary<Guid, Schema>();
        private readonly Guid _guid;
        private readonly List<FieldBuilder> _fields = new List<FieldBuilder>();
        private string _name;

        public SchemaBuilder(Guid guid) { _guid = guid; }

        internal static Schema lookup(Guid guid)
        {
            lock (_schemas)
            {
                Schema schema;
                return _schemas.TryGetValue(guid, out schema) ? schema : null;
            }
        }

        public SchemaBuilder SetReadAccessLevel(AccessLevel level) { return this; }
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) { return this; }
        public SchemaBuilder SetVendorId(string vendorId) { return this; }
        public SchemaBuilder SetSchemaName(string name) { _name = name; return this; }

        public FieldBuilder AddSimpleField(string name, Type type) { return add(name); }
        public FieldBuilder AddMapField(string name, Type keyType, Type valueType) { return add(name); }

        private FieldBuilder add(string name)
        {
            FieldBuilder fb = new FieldBuilder(name);
            _fields.Add(fb);
            return fb;
        }

        public Schema Finish()
        {
            lock (_schemas)
            {
                Schema schema = lookup(_guid);
                if (schema != null)
                    return schema;
                schema = new Schema(_guid, _name);
                foreach (FieldBuilder fb in _fields)
                    schema.fields[fb.name] = new Field(fb.name);
                return _schemas[_guid] = schema;
            }
        }
    }

    /// <summary>An entity of a schema: values by field. The one an element has none of is not valid.</summary>
    public class Entity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal Entity() { }

        public Entity(Schema schema) { Schema = schema; }

        internal Entity(Entity other)
        {
            Schema = other.Schema;
            foreach (KeyValuePair<string, object> v in other._values)
                _values[v.Key] = copy(v.Value);
        }

        public Schema Schema { get; private set; }
        public bool IsValidObject { get { return Schema != null; } }

        public T Get<T>(string fieldName) { return Get<T>(field(fieldName)); }

        public T Get<T>(Field field)
        {
            object v;
            if (_values.TryGetValue(field.FieldName, out v))
                return (T)copy(v);
            return typeof(T) == typeof(string) ? (T)(object)"" : default(T);
        }

        public void Set<T>(string fieldName, T value) { Set<T>(field(fieldName), value); }

        public void Set<T>(Field field, T value)
        {
            _values[field.FieldName] = copy(value);
        }

        public IEnumerable<KeyValuePair<string, object>> Values { get { return _values; } }

        private Field field(string name)
        {
            if (Schema == null)
                throw new InvalidOperationException("The entity is not valid.");
            Field f = Schema.GetField(name);
            if (f == null)
                throw new ArgumentException("No field " + name + " in schema " + Schema.SchemaName);
            return f;
        }

        private static object copy(object value)
        {
            IDictionary<string, string> map = value as IDictionary<string, string>;
            return map == null ? value : new Dictionary<string, string>(map);
        }
    }
}
