// Stand-in for the maker's WCF server: the data in memory and the conventions every operation follows.
// It works by reflection on whatever members the data contracts have.
//
// Entities: [DataContract] classes of Mivora.Common.CommonObject; each stored under its own runtime type. A query
//   for type T finds the stored instances of T and of its subclasses, the T instances nested in stored entities
//   (in their properties and lists, at any depth), and the stored instances of T's base types copied into a new T
//   (so GetArticoliInMagazzino -> ArticoloWithPrezzoAcq[] reads the stored Articolo).
// Key: the int property named Id/ID; else Id<Type>/<Type>Id for the type or a base type; else the first int
//   property (base class first, declared order) whose name starts with Id/ID or ends with Id/ID and doesn't name another
//   entity type (Autorizazzione.IdRuolo: the role's key, so Autorizazzione has none). Insert gives the
//   next id (per type declaring the key) when the key is 0; nested entities with key 0 get theirs too.
// References: the instances of the types given to the Store (the customers and vehicles: Handlers.Anagrafiche.cs) nested
//   in a row, at any depth, are the stored ones with their key, not the copies sent: at insert and update a row's nested ones
//   become the stored ones, and an entity stored or replaced takes the place of the one with its key in every row (a nested
//   one with no stored entity of its key stays as sent).
// Verb: the operation name's prefix. Insert/Add/Save/Salva/Nuovo/Nuova/Crea/Create/Send/Set store, Update/Updatet/
//   Modifica/Aggiorna/Upgrade replace, Delete/Deletet/Remove/Elimina/Cancella remove, Count/Conta/Tot count,
//   Exist/Esiste/Check tell whether it exists, Get/Search/Find/Ricerca/Cerca/Load/Lista/Elenco/Refresh/Verify/Read/
//   Leggi and any other verb read.
//   The noun is the rest of the name.
// Subject: the first parameter that is an entity or an array/list of entities (Insert/Update: stored/replaced;
//   Delete: removed by key; other verbs: a filter). Without one, the entity type is the result's element type or,
//   failing that, the type named by the noun: among the service's entity types, the one with most words of its
//   name in the noun (words stemmed: Dettagli ~ Dettaglio), then most parameters matching its properties, then
//   shortest name.
// Filters (reads, counts, exists, deletes, scalar updates): every other parameter that has a value (not null, "",
//   0 or negative, false, DateTime.MinValue, empty array) filters; one matching nothing is ignored.
//   Name match (case-insensitive), on the parameter name and on it with the prefixes filter/p/s/b/str stripped:
//   equal name (an id-like int not a text); the key under the alias Id, Id<Type>, <Type>Id; then (same kind of value: text, number, date, bool)
//   a property starting or ending with it (3+ letters), containing it (4+ letters) or abbreviating it word by word
//   (two words or more, each the start of the property's word: RagSoc ~ RagioneSociale).
//   Looked for on the entity, then on its nested entities (one level), then on the entities containing it; at last
//   an id-like int (id, id..., ...Id) matches the entity's key.
//   Text: containment (ignoring case); array: membership; number/enum: equal; bool true: true; entity of the queried
//   type: its key, or else all its non-default values equal.
//   Dates: a DateTime parameter with Inizio/Start/From/Dal/Da/Begin in its name is a lower bound, with
//   Fine/End/To/Al/A an upper bound (inclusive; a bound at midnight includes that whole day), paired by the rest
//   of the name (dtInizio/dtFine, dtInizioScadenza/dtFineScadenza, startDate/endDate); the rest (less dt/data/date/
//   range) names the date property; empty, it is the property named like a bound, else the first DateTime property.
//   Any other DateTime parameter matches the same day.
// Delete without an entity parameter removes the matches, and nothing when no parameter filters. Update without one
//   (UpdateImpPagato(scaId, ...)): the id-like parameter picks the entity, the others set the properties they name.
// Results: entity -> the first match (or the stored/replaced one); array/List -> all matches; int -> new id (insert),
//   entities affected (update, delete), matches (count, check, exist); bool -> done / exists / true; Stream and byte[]
//   -> the bytes kept under the name asked (same noun first), without a name the last of the noun; a name never kept:
//   none; other -> default (empty collection, null, 0).
// Files: a Stream or byte[] parameter is kept as bytes under the noun and the first other parameter's text
//   (SetDotStream/GetDotStream, SaveHeaderImage/GetHeaderImage ...); a Remove/Delete with that text drops them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace ObreTo.Server
{
    public class Store
    {
        /// <summary>An entity found by a query: its container (a stored list or a nested list) and its parent entity</summary>
        public class Hit
        {
            public object Entity;
            public IList Container;
            public Hit Parent;
        }

        private enum Verb { Insert, Update, Delete, Count, Exist, Read }

        private static readonly string[][] verbs =
        {
            new[] { "Insert", "Add", "Save", "Salva", "Nuovo", "Nuova", "Crea", "Create", "Send", "Set" },
            new[] { "Updatet", "Update", "Modifica", "Aggiorna", "Upgrade" },
            new[] { "Deletet", "Delete", "Remove", "Elimina", "Cancella" },
            new[] { "Count", "Conta", "Tot" },
            new[] { "Exist", "Esiste", "Check" },
            new[] { "Get", "Search", "Find", "Ricerca", "Cerca", "Load", "Lista", "Elenco", "Refresh", "Verify", "Read", "Leggi" },
        };
        private static readonly string[] startMarks = { "inizio", "start", "from", "dal", "da", "begin" };
        private static readonly string[] endMarks = { "fine", "end", "to", "al", "a" };
        private static readonly string[] dateWords = { "dt", "data", "date", "range" };

        private readonly Dictionary<Type, List<object>> tables = new Dictionary<Type, List<object>>();

        /// <summary>The stored entities by runtime type (the tables of a back-up)</summary>
        public Dictionary<Type, List<object>> Tables { get { return tables; } }
        private readonly Dictionary<Type, int> lastIds = new Dictionary<Type, int>();
        private readonly List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();
        private readonly Type[] references;

        /// <summary>references: the types whose nested instances refer to the stored one with their key (see the conventions at the top)</summary>
        public Store(params Type[] references)
        {
            this.references = references;
        }

        #region Execute
        public object Execute(Call call)
        {
            lock (this)
            {
                Verb verb = Verb.Read;
                string noun = call.Name;
                for (int v = 0; v < verbs.Length; v++)
                {
                    string prefix = verbs[v].FirstOrDefault(p => call.Name.StartsWith(p));
                    if (prefix == null) continue;
                    verb = (Verb)v;
                    noun = call.Name.Substring(prefix.Length);
                    break;
                }
                Type result = call.ResultType;
                Param subject = call.Params.FirstOrDefault(p => IsEntity(ElementType(p.Type)));
                var others = call.Params.Where(p => p != subject).ToList();

                Param file = others.FirstOrDefault(p => p.Type == typeof(Stream) || p.Type == typeof(byte[]));
                if (file != null) KeepFile(noun, others.Where(p => p != file), BytesOf(file.Value));
                if (result == typeof(Stream)) return new MemoryStream(FindFile(noun, others));
                if (result == typeof(byte[])) return FindFile(noun, others);

                if (verb == Verb.Insert || verb == Verb.Update)
                {
                    if (subject != null)
                    {
                        var items = subject.Value is IEnumerable ? ((IEnumerable)subject.Value).Cast<object>().ToList()
                            : new List<object> { subject.Value };
                        int done = 0;
                        foreach (object item in items.Where(i => i != null))
                        {
                            SetFromParams(item, others);
                            // an update of an entity without key (or key 0) stores it: GetOpzioni then reads UpdateOpzioni's
                            if (verb == Verb.Insert || KeyOf(item.GetType()) == null || Convert.ToInt64(GetKey(item)) == 0) Insert(item);
                            else if (!Replace(item)) continue;
                            done++;
                        }
                        if (IsEntity(ElementType(result)))
                            return IsEntity(result) ? items.FirstOrDefault() : Collection(result, items);
                        if (result == typeof(int))
                            return verb == Verb.Insert && items.Count == 1 && KeyOf(items[0].GetType()) != null ? GetKey(items[0]) : done;
                        return result == typeof(bool) ? done > 0 : DefaultOf(result);
                    }
                    if (verb == Verb.Insert) return result == typeof(bool) ? true : DefaultOf(result);
                }

                Type type = IsEntity(ElementType(result)) ? ElementType(result)
                    : subject != null ? ElementType(subject.Type) : TypeOfNoun(noun, others, call.ServiceTypes);
                if (verb == Verb.Delete && subject != null)
                {
                    var keys = (subject.Value is IEnumerable ? ((IEnumerable)subject.Value).Cast<object>() : new[] { subject.Value })
                        .Where(i => i != null).ToList();
                    int removed = 0;
                    foreach (object item in keys) removed += Remove(Query(item.GetType(), false).Where(h => SameKey(h.Entity, item)).ToList());
                    return Result(result, removed);
                }
                if (type == null)
                {
                    if (verb == Verb.Delete) DropFiles(others);
                    return result == typeof(bool) ? verb != Verb.Exist : DefaultOf(result);
                }

                var filters = others.ToList();
                if (subject != null && verb != Verb.Insert && verb != Verb.Update) filters.Insert(0, subject);
                var ranges = DateRanges(filters);
                if (verb == Verb.Update)
                {
                    // scalar update: the id-like parameter picks the entity, the others set the properties they name
                    Param id = filters.FirstOrDefault(p => IsIdLike(p) && HasValue(p.Value));
                    if (id == null) return DefaultOf(result);
                    var targets = Query(type, false).Where(h => Matches(h, id) == true).ToList();
                    foreach (var hit in targets) SetFromParams(hit.Entity, filters.Where(p => p != id), true);
                    return Result(result, targets.Count);
                }
                var hits = Query(type, verb == Verb.Read || verb == Verb.Count || verb == Verb.Exist)
                    .Where(h => filters.All(p => ranges.Any(r => r.Contains(p)) || Matches(h, p) != false)
                        && ranges.All(r => r.Matches(h))).ToList();
                if (verb == Verb.Delete)
                {
                    // a delete removes nothing unless one of its parameters filters
                    DropFiles(others);
                    bool anyFilter = filters.Any(p => Query(type, false).Any(h => Matches(h, p) != null));
                    return Result(result, anyFilter ? Remove(hits) : 0);
                }
                // the same entity nested in two places is read once
                hits = hits.GroupBy(h => KeyOf(h.Entity.GetType()) == null || Convert.ToInt64(GetKey(h.Entity)) == 0 ? (object)h
                    : KeyOf(h.Entity.GetType()).DeclaringType.FullName + "|" + GetKey(h.Entity)).Select(g => g.First()).ToList();
                var entities = hits.Select(h => h.Entity).ToList();
                if (IsEntity(result)) return entities.Select(e => AsType(e, result)).FirstOrDefault();
                if (IsEntity(ElementType(result))) return Collection(result, entities.Select(e => AsType(e, ElementType(result))));
                if (result == typeof(string[]))
                    return entities.Select(e => Properties(e.GetType()).FirstOrDefault(p => p.PropertyType == typeof(string)))
                        .Zip(entities, (p, e) => p == null ? null : (string)Get(p, e)).ToArray();
                if (verb == Verb.Count || verb == Verb.Exist) return Result(result, entities.Count);
                return result == typeof(bool) ? true : DefaultOf(result);
            }
        }

        private static object Result(Type result, int count)
        {
            if (result == typeof(int)) return count;
            if (result == typeof(bool)) return count > 0;
            return DefaultOf(result);
        }
        #endregion

        #region Store
        /// <summary>Stores an entity (replacing the one with its key, if any), giving it and its nested entities their ids (tests seed data with it)</summary>
        public void Insert(object entity)
        {
            GiveIds(entity, new HashSet<object>(new SameInstance()));
            if (Replace(entity)) return;
            List<object> table;
            if (!tables.TryGetValue(entity.GetType(), out table)) tables[entity.GetType()] = table = new List<object>();
            table.Add(entity);
            Refer(entity);
        }

        /// <summary>Replaces the stored entity (top level or nested) with the same type and key; false if none</summary>
        private bool Replace(object entity)
        {
            PropertyInfo key = KeyOf(entity.GetType());
            if (key == null || Convert.ToInt64(key.GetValue(entity, null)) == 0) return false;
            var olds = Query(key.DeclaringType, false).Where(h => SameKey(h.Entity, entity)).ToList();
            if (olds.Count == 0) return false;
            GiveIds(entity, new HashSet<object>(new SameInstance()));
            foreach (Hit old in olds)
            {
                int i = IndexOf(old.Container, old.Entity);
                if (old.Entity.GetType() == entity.GetType() || old.Parent != null) old.Container[i] = entity;
                else
                {
                    old.Container.RemoveAt(i);
                    List<object> table;
                    if (!tables.TryGetValue(entity.GetType(), out table)) tables[entity.GetType()] = table = new List<object>();
                    table.Add(entity);
                }
            }
            Refer(entity);
            return true;
        }

        private int Remove(List<Hit> hits)
        {
            foreach (var hit in hits.Where(h => !h.Container.IsFixedSize)) hit.Container.RemoveAt(IndexOf(hit.Container, hit.Entity));
            return hits.Count;
        }

        private void GiveIds(object entity, HashSet<object> seen)
        {
            if (entity == null || !seen.Add(entity)) return;
            PropertyInfo key = KeyOf(entity.GetType());
            if (key != null)
            {
                int last;
                lastIds.TryGetValue(key.DeclaringType, out last);
                long id = Convert.ToInt64(key.GetValue(entity, null));
                if (id == 0 && key.CanWrite) key.SetValue(entity, Convert.ChangeType(id = last + 1, key.PropertyType), null);
                lastIds[key.DeclaringType] = (int)Math.Max(last, id);
            }
            foreach (object child in Children(entity)) GiveIds(child, seen);
        }

        /// <summary>The stored entities of type t (see the conventions at the top); projections only for reads</summary>
        public IEnumerable<Hit> Query(Type t, bool withProjections)
        {
            var found = new List<Hit>();
            var seen = new HashSet<object>(new SameInstance());
            foreach (var table in tables.Values.ToList())
                foreach (object e in table)
                    Walk(new Hit { Entity = e, Container = table }, t, found, seen, 0);
            if (withProjections && !t.IsAbstract)
                foreach (var table in tables.Where(kv => kv.Key.IsAssignableFrom(t) && kv.Key != t))
                    found.AddRange(table.Value.Where(e => !t.IsInstanceOfType(e))
                        .Select(e => new Hit { Entity = CopyMembers(e, Activator.CreateInstance(t)), Container = new ArrayList() }));
            return found;
        }

        private static void Walk(Hit hit, Type t, List<Hit> found, HashSet<object> seen, int depth)
        {
            if (!seen.Add(hit.Entity) || depth > 6) return;
            if (t.IsInstanceOfType(hit.Entity)) found.Add(hit);
            foreach (PropertyInfo p in Properties(hit.Entity.GetType()))
            {
                object value = Get(p, hit.Entity);
                if (value is IList && IsEntity(ElementType(p.PropertyType)))
                    foreach (object child in ((IList)value).Cast<object>().Where(c => c != null).ToList())
                        Walk(new Hit { Entity = child, Container = (IList)value, Parent = hit }, t, found, seen, depth + 1);
            }
        }

        /// <summary>The entities in the lists of an entity (a single nested entity is a reference, not a child)</summary>
        private static IEnumerable<object> Children(object entity)
        {
            foreach (PropertyInfo p in Properties(entity.GetType()).Where(p => p.PropertyType != ElementType(p.PropertyType) && IsEntity(ElementType(p.PropertyType))))
            {
                var value = Get(p, entity) as IEnumerable;
                if (value != null) foreach (object child in value) yield return child;
            }
        }

        private static int IndexOf(IList list, object item)
        {
            for (int i = 0; i < list.Count; i++) if (ReferenceEquals(list[i], item)) return i;
            return -1;
        }

        private class SameInstance : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }

        /// <summary>A property's value; null when its getter fails (computed properties)</summary>
        private static object Get(PropertyInfo p, object o)
        {
            try { return p.GetValue(o, null); }
            catch (Exception) { return null; }
        }
        #endregion

        #region References
        /// <summary>The rows refer to the stored entities (see the conventions at the top): the reference-type entities nested in
        /// entity become the stored ones with their key; an entity of a reference type takes the place of its key's in the rows</summary>
        private void Refer(object entity)
        {
            // the stored ones by key, read only when the entity nests one
            var stored = new Lazy<Dictionary<string, object>>(() =>
            {
                var byKey = new Dictionary<string, object>();
                foreach (object e in tables.Values.SelectMany(t => t).Where(IsReference)) byKey[Reference(e)] = e;
                return byKey;
            });
            object found;
            Repoint(entity, n => stored.Value.TryGetValue(Reference(n), out found) ? found : null, new HashSet<object>(new SameInstance()));
            if (!IsReference(entity)) return;
            string key = Reference(entity);
            var seen = new HashSet<object>(new SameInstance()) { entity };
            foreach (object row in tables.Values.SelectMany(t => t).ToList()) Repoint(row, n => Reference(n) == key ? entity : null, seen);
        }

        /// <summary>Sets each nested reference-type entity (at any depth) to what stored gives for it, else looks into it</summary>
        private void Repoint(object entity, Func<object, object> stored, HashSet<object> seen)
        {
            if (!seen.Add(entity)) return;
            foreach (PropertyInfo p in Properties(entity.GetType()).Where(q => IsEntity(ElementType(q.PropertyType))))
            {
                object value = Get(p, entity);
                if (value is IList)
                    foreach (object child in ((IList)value).Cast<object>().Where(c => c != null).ToList()) Repoint(child, stored, seen);
                if (value == null || value is IList) continue;
                object s = IsReference(value) ? stored(value) : null;
                if (s != null && p.CanWrite && p.PropertyType.IsInstanceOfType(s)) p.SetValue(entity, s, null);
                else Repoint(value, stored, seen);
            }
        }

        private bool IsReference(object e)
        {
            return references.Any(t => t.IsInstanceOfType(e)) && KeyOf(e.GetType()) != null && Convert.ToInt64(GetKey(e)) != 0;
        }

        private static string Reference(object e)
        {
            return KeyOf(e.GetType()).DeclaringType.FullName + "|" + GetKey(e);
        }

        /// <summary>Hands each entity of an answer to visit, once, before the entities it nests (in lists or not, at any depth)</summary>
        public static void Visit(object answer, Action<object> visit)
        {
            Visit(answer, visit, new HashSet<object>(new SameInstance()));
        }

        private static void Visit(object o, Action<object> visit, HashSet<object> seen)
        {
            if (o == null || o is string || !seen.Add(o)) return;
            if (o is IEnumerable)
            {
                foreach (object item in ((IEnumerable)o).Cast<object>().ToList()) Visit(item, visit, seen);
                return;
            }
            if (!IsEntity(o.GetType())) return;
            visit(o);
            foreach (PropertyInfo p in Properties(o.GetType()).Where(q => IsEntity(ElementType(q.PropertyType)))) Visit(Get(p, o), visit, seen);
        }
        #endregion

        #region Files
        private void KeepFile(string noun, IEnumerable<Param> others, byte[] bytes)
        {
            files.Add(new KeyValuePair<string, byte[]>(noun + "|" + FileKey(others), bytes));
        }

        private byte[] FindFile(string noun, List<Param> others)
        {
            string key = FileKey(others);
            var found = files.LastOrDefault(f => f.Key == noun + "|" + key);
            if (found.Value == null && key != "") found = files.LastOrDefault(f => f.Key.EndsWith("|" + key));
            if (found.Value == null && key == "") found = files.LastOrDefault(f => f.Key.StartsWith(noun + "|"));
            return found.Value ?? new byte[0];
        }

        private void DropFiles(List<Param> others)
        {
            string key = FileKey(others);
            if (key != "") files.RemoveAll(f => f.Key.EndsWith("|" + key));
        }

        private static string FileKey(IEnumerable<Param> others)
        {
            Param p = others.FirstOrDefault(o => o.Type != typeof(Stream) && o.Type != typeof(byte[]) && HasValue(o.Value)
                && (o.Type.IsPrimitive || o.Type == typeof(string)));
            return p == null ? "" : Convert.ToString(p.Value);
        }

        public static byte[] BytesOf(object value)
        {
            if (value is byte[]) return (byte[])value;
            var stream = value as Stream;
            if (stream == null) return new byte[0];
            var copy = new MemoryStream();
            if (stream.CanSeek) stream.Position = 0;
            stream.CopyTo(copy);
            return copy.ToArray();
        }
        #endregion

        #region Filters
        /// <summary>true/false: the parameter filters and the entity passes or not; null: the parameter filters nothing here</summary>
        private static bool? Matches(Hit hit, Param p)
        {
            if (!HasValue(p.Value)) return null;
            object e = hit.Entity;
            if (IsEntity(p.Type))
            {
                if (!p.Type.IsInstanceOfType(e) && !e.GetType().IsInstanceOfType(p.Value)) return null;
                if (KeyOf(p.Value.GetType()) != null && Convert.ToInt64(GetKey(p.Value)) != 0) return SameKey(e, p.Value);
                return Properties(p.Value.GetType()).Where(q => !IsEntity(ElementType(q.PropertyType)) && HasValue(Get(q, p.Value)))
                    .All(q => Equals(Convert.ToString(Get(q, p.Value)), Convert.ToString(ValueOf(q, e))));
            }
            PropertyInfo prop = FindProperty(e.GetType(), p);
            if (prop != null) return Compare(Get(prop, e), p);
            foreach (object nested in Properties(e.GetType()).Where(q => IsEntity(q.PropertyType)).Select(q => Get(q, e)).Where(n => n != null))
            {
                prop = FindProperty(nested.GetType(), p);
                if (prop != null) return Compare(Get(prop, nested), p);
            }
            for (Hit parent = hit.Parent; parent != null; parent = parent.Parent)
            {
                prop = FindProperty(parent.Entity.GetType(), p);
                if (prop != null) return Compare(Get(prop, parent.Entity), p);
            }
            if (IsIdLike(p) && KeyOf(e.GetType()) != null) return Compare(GetKey(e), p);
            return null;
        }

        private static bool Compare(object value, Param p)
        {
            object v = p.Value;
            if (value == null) return false;
            if (v is string) return Convert.ToString(value).IndexOf((string)v, StringComparison.OrdinalIgnoreCase) >= 0;
            if (v is Array) return ((Array)v).Cast<object>().Any(x => Equals(Convert.ToString(x), Convert.ToString(value)));
            if (v is DateTime) return value is DateTime && ((DateTime)value).Date == ((DateTime)v).Date;
            if (v is bool) return value is bool && (bool)value;
            try { return Convert.ToDecimal(value) == Convert.ToDecimal(v); }
            catch (Exception) { return Equals(Convert.ToString(value), Convert.ToString(v)); }
        }

        private class Range
        {
            public Param Start, End;
            public string Stem;

            public bool Contains(Param p) { return p == Start || p == End; }

            public bool Matches(Hit hit)
            {
                DateTime? from = Bound(Start), to = Bound(End);
                if (from == null && to == null) return true;
                for (Hit h = hit; h != null; h = h.Parent)
                {
                    PropertyInfo prop = DateProperty(h.Entity.GetType());
                    if (prop == null) continue;
                    var d = Get(prop, h.Entity) as DateTime?;
                    if (d == null) return false;
                    if (from != null && d < from) return false;
                    if (to != null && (to.Value.TimeOfDay == TimeSpan.Zero ? d >= to.Value.AddDays(1) : d > to)) return false;
                    return true;
                }
                return true;
            }

            private static DateTime? Bound(Param p)
            {
                if (p == null || !HasValue(p.Value) || (DateTime)p.Value == DateTime.MaxValue) return null;
                return (DateTime)p.Value;
            }

            private PropertyInfo DateProperty(Type t)
            {
                var dates = Properties(t).Where(q => q.PropertyType == typeof(DateTime) || q.PropertyType == typeof(DateTime?)).ToList();
                if (Stem != "")
                    return dates.FirstOrDefault(q => Eq(q.Name, Stem)) ?? dates.FirstOrDefault(q => q.Name.ToLowerInvariant().Contains(Stem));
                return dates.FirstOrDefault(q => (Start != null && Eq(q.Name, Start.Name)) || (End != null && Eq(q.Name, End.Name)))
                    ?? dates.FirstOrDefault();
            }
        }

        /// <summary>The DateTime parameters with a start/end word, paired by the rest of their name</summary>
        private static List<Range> DateRanges(List<Param> ps)
        {
            var ranges = new List<Range>();
            foreach (Param p in ps.Where(p => p.Type == typeof(DateTime) || p.Type == typeof(DateTime?)))
            {
                var words = Words(p.Name).Select(w => w.ToLowerInvariant()).ToList();
                bool start = words.Any(w => startMarks.Contains(w)), end = !start && words.Any(w => endMarks.Contains(w));
                if (!start && !end) continue;
                string rest = string.Join("", words.Where(w => !startMarks.Contains(w) && !endMarks.Contains(w)));
                string stem = string.Join("", words.Where(w => !startMarks.Contains(w) && !endMarks.Contains(w) && !dateWords.Contains(w)));
                Range r = ranges.FirstOrDefault(x => x.Stem == stem && (start ? x.Start == null : x.End == null)
                    && string.Join("", Words((x.Start ?? x.End).Name).Select(w => w.ToLowerInvariant())
                        .Where(w => !startMarks.Contains(w) && !endMarks.Contains(w))) == rest);
                if (r == null) ranges.Add(r = new Range { Stem = stem });
                if (start) r.Start = p; else r.End = p;
            }
            return ranges;
        }

        /// <summary>The property of t that the parameter names (see the conventions at the top), or null</summary>
        private static PropertyInfo FindProperty(Type t, Param p)
        {
            var props = Properties(t);
            string raw = p.Name, name = Strip(p.Name);
            // equal name, but an id is not a text (GetDocumentoEmesso(int idDocumento): the key, not the text IdDocumento)
            PropertyInfo found = props.FirstOrDefault(q => (Eq(q.Name, raw) || Eq(q.Name, name)) && !(IsIdLike(p) && q.PropertyType == typeof(string)));
            if (found != null) return found;
            PropertyInfo key = KeyOf(t);
            if (key != null)
                for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
                    if (new[] { "id", "id" + x.Name, x.Name + "id" }.Any(a => Eq(a, raw) || Eq(a, name))) return key;
            string n = name.ToLowerInvariant();
            var same = props.Where(q => SameKind(q.PropertyType, p.Type)).ToList();
            return same.FirstOrDefault(q => n.Length >= 3 && (q.Name.ToLowerInvariant().StartsWith(n) || q.Name.ToLowerInvariant().EndsWith(n)))
                ?? same.FirstOrDefault(q => n.Length >= 4 && q.Name.ToLowerInvariant().Contains(n))
                ?? same.FirstOrDefault(q => Abbreviates(name, q.Name));
        }

        private static bool Abbreviates(string name, string property)
        {
            List<string> a = Words(name).ToList(), b = Words(property).ToList();
            return a.Count > 1 && a.Count == b.Count && a.Zip(b, (x, y) => y.StartsWith(x, StringComparison.OrdinalIgnoreCase)).All(ok => ok);
        }

        private static string Strip(string name)
        {
            string s = name;
            foreach (string prefix in new[] { "filter", "str", "is", "p", "s", "b", "str" })
                if (s.Length > prefix.Length && s.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && char.IsUpper(s[prefix.Length]))
                    s = s.Substring(prefix.Length);
            return s;
        }

        private static bool SameKind(Type a, Type b)
        {
            Func<Type, int> kind = t =>
            {
                t = Nullable.GetUnderlyingType(t) ?? t;
                if (t.IsArray) t = t.GetElementType();
                if (t == typeof(string) || t == typeof(char)) return 1;
                if (t == typeof(DateTime)) return 2;
                if (t == typeof(bool)) return 3;
                if (t.IsPrimitive || t.IsEnum || t == typeof(decimal)) return 4;
                return 0;
            };
            return kind(a) != 0 && kind(a) == kind(b);
        }

        private static bool IsIdLike(Param p)
        {
            string n = Strip(p.Name);
            return (p.Type == typeof(int) || p.Type == typeof(long) || p.Type == typeof(short))
                && (n.StartsWith("id", StringComparison.OrdinalIgnoreCase) || n.EndsWith("id", StringComparison.OrdinalIgnoreCase));
        }

        public static bool HasValue(object v)
        {
            if (v == null) return false;
            if (v is string) return ((string)v).Trim() != "";
            if (v is bool) return (bool)v;
            if (v is DateTime) return (DateTime)v != DateTime.MinValue;
            if (v is Array) return ((Array)v).Length > 0;
            if (v is Enum || v.GetType().IsPrimitive || v is decimal) return Convert.ToDecimal(v) > 0;
            return true;
        }

        /// <summary>Sets from the parameters the properties they name exactly (or, for scalar updates, by the name rules)</summary>
        private static void SetFromParams(object entity, IEnumerable<Param> ps, bool byNameRules = false)
        {
            foreach (Param p in ps.Where(p => HasValue(p.Value) && !IsEntity(ElementType(p.Type))))
            {
                PropertyInfo prop = byNameRules ? FindProperty(entity.GetType(), p)
                    : Properties(entity.GetType()).FirstOrDefault(q => Eq(q.Name, p.Name) || Eq(q.Name, Strip(p.Name)));
                if (prop == null || !prop.CanWrite || prop == KeyOf(entity.GetType())) continue;
                Type target = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                if (!byNameRules && HasValue(Get(prop, entity))) continue;
                try { prop.SetValue(entity, target.IsEnum ? Enum.ToObject(target, p.Value) : Convert.ChangeType(p.Value, target), null); }
                catch (Exception) { }
            }
        }
        #endregion

        #region Types
        /// <summary>The service's entity type named by the noun (see the conventions at the top), or null</summary>
        private static Type TypeOfNoun(string noun, List<Param> ps, Type[] serviceTypes)
        {
            var nounWords = Words(noun).Select(Stem).ToList();
            return serviceTypes
                .Select(t => new
                {
                    Type = t,
                    Shared = Words(t.Name).Select(Stem).Count(w => nounWords.Contains(w)),
                    Params = ps.Count(p => HasValue(p.Value) && FindProperty(t, p) != null),
                    Length = Words(t.Name).Count()
                })
                .Where(x => x.Shared > 0 || x.Params > 0)
                .OrderByDescending(x => x.Shared).ThenByDescending(x => x.Params).ThenBy(x => x.Length).ThenBy(x => x.Type.Name)
                .Select(x => x.Type).FirstOrDefault();
        }

        private static IEnumerable<string> Words(string name)
        {
            return Regex.Matches(name, "[A-Z]+(?![a-z])|[A-Z]?[a-z]+|[0-9]+").Cast<Match>().Select(m => m.Value);
        }

        /// <summary>A word without its Italian/English plural ending (Dettagli ~ Dettaglio, Anagrafiche ~ Anagrafica, Contracts ~ Contract)</summary>
        private static string Stem(string word)
        {
            string w = word.ToLowerInvariant().TrimEnd('s');
            while (w.Length > 2 && "aeiou".IndexOf(w[w.Length - 1]) >= 0) w = w.Substring(0, w.Length - 1);
            if (w.EndsWith("ch") || w.EndsWith("gh")) w = w.Substring(0, w.Length - 1);
            return w;
        }

        public static bool IsEntity(Type t)
        {
            return t != null && t.IsClass && t != typeof(string) && t.IsDefined(typeof(DataContractAttribute), false);
        }

        public static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            if (t.IsGenericType && typeof(IEnumerable).IsAssignableFrom(t)) return t.GetGenericArguments()[0];
            return t;
        }

        private static readonly Dictionary<Type, List<PropertyInfo>> properties = new Dictionary<Type, List<PropertyInfo>>();
        private static readonly Dictionary<Type, PropertyInfo> keys = new Dictionary<Type, PropertyInfo>();

        /// <summary>Public readable properties, base class first, each in declared order</summary>
        private static List<PropertyInfo> Properties(Type t)
        {
            lock (properties)
            {
                List<PropertyInfo> list;
                if (!properties.TryGetValue(t, out list))
                {
                    var chain = new List<Type>();
                    for (Type x = t; x != null && x != typeof(object); x = x.BaseType) chain.Insert(0, x);
                    properties[t] = list = chain.SelectMany(x => x.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Where(q => q.CanRead && q.GetIndexParameters().Length == 0).OrderBy(q => q.MetadataToken)).ToList();
                }
                return list;
            }
        }

        /// <summary>The key property (see the conventions at the top), or null</summary>
        public static PropertyInfo KeyOf(Type t)
        {
            lock (keys)
            {
                PropertyInfo key;
                if (keys.TryGetValue(t, out key)) return key;
                var ints = Properties(t).Where(q => q.PropertyType == typeof(int)).ToList();
                var names = new List<string> { "Id" };
                for (Type x = t; x != null && x != typeof(object); x = x.BaseType) names.AddRange(new[] { "Id" + x.Name, x.Name + "Id" });
                key = names.Select(n => ints.FirstOrDefault(q => Eq(q.Name, n))).FirstOrDefault(q => q != null)
                    ?? ints.FirstOrDefault(q => (q.Name.StartsWith("Id") || q.Name.StartsWith("ID") || q.Name.EndsWith("Id") || q.Name.EndsWith("ID"))
                        // an int named after another entity type refers to it (Autorizazzione.IdRuolo): not the key
                        && !t.Assembly.GetTypes().Any(o => IsEntity(o) && !o.IsAssignableFrom(t) && (Eq(q.Name, "Id" + o.Name) || Eq(q.Name, o.Name + "Id"))));
                return keys[t] = key;
            }
        }

        private static object GetKey(object e)
        {
            return KeyOf(e.GetType()).GetValue(e, null);
        }

        private static bool SameKey(object a, object b)
        {
            PropertyInfo ka = KeyOf(a.GetType()), kb = KeyOf(b.GetType());
            return ka != null && kb != null && ka.DeclaringType == kb.DeclaringType
                && Convert.ToInt64(ka.GetValue(a, null)) == Convert.ToInt64(kb.GetValue(b, null));
        }

        private static bool Eq(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static object ValueOf(MemberInfo member, object o)
        {
            if (member is PropertyInfo) return ((PropertyInfo)member).GetValue(o, null);
            if (member is FieldInfo) return ((FieldInfo)member).GetValue(o);
            return null;
        }

        /// <summary>Copies the same-named properties of source into target</summary>
        public static object CopyMembers(object source, object target)
        {
            foreach (PropertyInfo q in Properties(target.GetType()).Where(q => q.CanWrite))
            {
                PropertyInfo s = Properties(source.GetType()).FirstOrDefault(x => x.Name == q.Name && q.PropertyType.IsAssignableFrom(x.PropertyType));
                if (s != null) q.SetValue(target, Get(s, source), null);
            }
            return target;
        }

        /// <summary>The entity as the declared type: as it is when the client knows its type, else copied into the declared type</summary>
        private static object AsType(object e, Type declared)
        {
            if (e == null || e.GetType() == declared || declared.IsAbstract) return e;
            bool known = declared.GetCustomAttributes(typeof(KnownTypeAttribute), true).Cast<KnownTypeAttribute>().Any(k => k.Type == e.GetType());
            return known ? e : CopyMembers(e, Activator.CreateInstance(declared));
        }

        private static object Collection(Type t, IEnumerable<object> items)
        {
            Type element = ElementType(t);
            var list = items.ToList();
            if (t.IsArray)
            {
                Array array = Array.CreateInstance(element, list.Count);
                for (int i = 0; i < list.Count; i++) array.SetValue(list[i], i);
                return array;
            }
            var collection = (IList)Activator.CreateInstance(t);
            foreach (object item in list) collection.Add(item);
            return collection;
        }

        /// <summary>Nothing of the type: empty array or collection, empty stream, null, 0</summary>
        public static object DefaultOf(Type t)
        {
            if (t == null || t == typeof(void) || t == typeof(string)) return null;
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t == typeof(Stream)) return new MemoryStream();
            if (t.IsValueType) return Activator.CreateInstance(t);
            if (t.IsGenericType && t.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(t);
            return null;
        }
        #endregion
    }
}
