/*
 * Lets callers register, for each declaring type, JSON property names that Json.NET should leave
 * out of serialized output. IgnoreProperty fills a map from type to a set of names. The serializer
 * later calls CreateProperty for each member, and that method marks any registered property as
 * ignored. Registrations should be made before the resolver builds a type's contract, since
 * Json.NET caches contracts per resolver instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace norrotix.OnsitePaymentService
{
    public class IgnoreSerializerContractResolver : DefaultContractResolver
    {
        private readonly Dictionary<System.Type, HashSet<string>> _ignores;

        public IgnoreSerializerContractResolver()
        {
            _ignores = new Dictionary<System.Type, HashSet<string>>();
        }

        public void IgnoreProperty(System.Type type, params string[] jsonPropertyNames)
        {
            if (!_ignores.ContainsKey(type)) _ignores[type] = new HashSet<string>();

            foreach (var prop in jsonPropertyNames)
                _ignores[type].Add(prop);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            // Matching uses the exact declaring type, so a name registered on a base or derived
            // type does not match here. It compares the JSON name, after any renaming,
            // case-sensitively.
            if (IsIgnored(property.DeclaringType, property.PropertyName))
            {
                property.ShouldSerialize = x => false;
                property.Ignored = true;
            }

            return property;
        }

        private bool IsIgnored(System.Type type, string jsonPropertyName)
        {
            if (!_ignores.ContainsKey(type)) return false;

            return _ignores[type].Contains(jsonPropertyName);
        }
    }
}
