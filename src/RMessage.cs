/*
 * RMessage pairs a message id with raw bytes. deserialize reads a protobuf-net object of type K
 * from those bytes, then checks its required properties. The check looks at each ProtoMember
 * property marked IsRequired. At the first one that is null, it logs it and calls
 * doCompleteMessage, which fills every required null property in place. SMessage runs the same
 * check before it serializes an object.
 */
using System;
using ProtoBuf;
using System.IO;
using System.Reflection;

public class RMessage
{
    public int MsgId { get; private set; }
    public byte[] Content { get; private set; }

    public RMessage(int msgId, byte[] data)
    {
        this.MsgId = msgId;
        this.Content = data;
    }
}

public static class RMessageExtension
{
    public static K deserialize<K>(this RMessage msg) where K : IExtensible
    {
        MemoryStream stream = new MemoryStream(msg.Content);

        var instance = Serializer.Deserialize<K>(stream);

        // The check changes the instance in place, so the instance itself is returned.
        checkRequiredProperty(instance);

        return instance;
    }

    public static IExtensible checkRequiredProperty(this IExtensible proto)
    {
        PropertyInfo[] pInfo = proto.GetType().GetProperties();

        foreach (var v in pInfo)
        {
            object[] attributes = v.GetCustomAttributes(typeof(ProtoMemberAttribute), false);

            foreach (var attr in attributes)
            {
                ProtoMemberAttribute protoAttr = attr as ProtoMemberAttribute;
                if (protoAttr != null)
                {
                    // A property of value type is never null, so only reference-typed properties
                    // can trigger this branch.
                    if (protoAttr.IsRequired && v.GetValue(proto, null) == null)
                    {
                        // log missing property
                        Debuger.Log(string.Format("IsRequired miss id: {0}", (int)((Type)proto.GetType().GetMember("MsgID").GetValue(0)).GetField("eMsgID").GetValue(null)));

                        Debuger.Log("致命错误", "消息中IsRequired未填写：\n" + proto.GetType().FullName + "." + v.Name);

                        // The check stops at the first missing property, but doCompleteMessage
                        // then fills every required property that is null, not only this one.
                        return proto.doCompleteMessage();
                    }
                }
            }
        }

        return proto;
    }

    public static IExtensible doCompleteMessage(this IExtensible proto)
    {
        PropertyInfo[] pInfo = proto.GetType().GetProperties();

        foreach (var v in pInfo)
        {
            ProtoMemberAttribute attr = Attribute.GetCustomAttribute(v, typeof(ProtoMemberAttribute)) as ProtoMemberAttribute;

            if (!attr.IsRequired)
            {
                continue;
            }

            if (v.GetValue(proto, null) != null)
            {
                continue;
            }

            // A null string becomes empty. Other types get a new instance, made from the type's
            // full name through its assembly's CreateInstance.
            if (v.PropertyType == typeof(string))
            {
                v.SetValue(proto, string.Empty, null);
            }
            else if (v.PropertyType.BaseType == typeof(IExtensible))
            {
                v.SetValue(proto, (v.GetValue(proto, null) as IExtensible).doCompleteMessage(), null);
            }
            else
            {
                v.SetValue(proto, v.PropertyType.Assembly.CreateInstance(v.PropertyType.FullName), null);
            }
        }

        return proto;
    }
}
