/*
 * Wraps a BSON ObjectId as its raw bytes. The constructor checks the array for null and requires
 * exactly 12 bytes, then keeps the caller's array itself rather than a copy.
 */
using System;
using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Bson
{
    public class BsonObjectId
    {
        public BsonObjectId(byte[] value)
        {
            ValidationUtils.ArgumentNotNull(value, "value");
            if (value.Length != 12)
                throw new System.Exception("An ObjectId must be 12 bytes");
            Value = value;
        }
        public byte[] Value { get; private set; }
    }
}
