/*
 * Turns binary text assets into RoadSegmentData, caching each successful result by asset so later
 * requests skip deserialization. Deserialization goes through a binder that resolves types only
 * from RoadSegmentData's own assembly, the assembly holding Vector2, or the System and
 * System.Collections.Generic namespaces of the core library, and it refuses delegates. Any other
 * type stops deserialization with an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine
{
    public class RoadSegmentDataManager
    {

        private static Dictionary<TextAsset, RoadSegmentData> roadSegmentDataDictionary = new Dictionary<TextAsset, RoadSegmentData>();

        public static RoadSegmentData GetRoadSegmentDataFromTextAsset(TextAsset textAsset)
        {
            if (roadSegmentDataDictionary.ContainsKey(textAsset))
            {
                return roadSegmentDataDictionary[textAsset];
            }
            return AddNewRoadSegmentDataFromTextAsset(textAsset);
        }

        private static RoadSegmentData AddNewRoadSegmentDataFromTextAsset(TextAsset textAsset)
        {
            RoadSegmentData roadSegmentData;
            try
            {
                Stream stream = new MemoryStream(textAsset.bytes);
                IFormatter bf = new BinaryFormatter();
                bf.Binder = new RoadSegmentDataBinder();
                // If the stream's root object is not a RoadSegmentData, the cast yields null and
                // that null is cached for the asset.
                roadSegmentData = bf.Deserialize(stream) as RoadSegmentData;
                stream.Close();                
            }
            catch (Exception)
            {
                throw;
            }
            // Only reached when deserialization did not throw, so a failing asset is tried again
            // on its next request.
            roadSegmentDataDictionary.Add(textAsset, roadSegmentData);
            return roadSegmentData;
        }

        private sealed class RoadSegmentDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes a missing type come back as null instead of throwing, so it
                // is reported by the exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("RoadSegmentDataManager: type not allowed: " + typeName);
                }
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    // Arrays are judged by their element type, recursively, so RoadElementData[]
                    // passes, and so do arrays of arrays of allowed types.
                    return IsAllowed(type.GetElementType());
                }
                // Checked before the assembly rules, so a delegate type defined in an allowed
                // assembly is still refused.
                if (typeof(Delegate).IsAssignableFrom(type) || type.FullName == "System.DelegateSerializationHolder")
                {
                    return false;
                }
                if (type.Assembly == typeof(RoadSegmentData).Assembly || type.Assembly == typeof(Vector2).Assembly)
                {
                    return true;
                }
                // Example: System.Single and System.Collections.Generic.List`1 pass, while a
                // core-library type in System.IO does not.
                return type.Assembly == typeof(object).Assembly && (type.Namespace == "System" || type.Namespace == "System.Collections.Generic");
            }
        }
    }
}
