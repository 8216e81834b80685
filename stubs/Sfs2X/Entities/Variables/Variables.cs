// Stand-in for the SmartFoxServer 2X client's room/user variables (Sfs2X.Entities.Variables), written from the app's calls.
using System;
using Sfs2X.Entities.Data;

namespace Sfs2X.Entities.Variables
{
    public interface Variable
    {
        string Name { get; }
        object Value { get; }
        int GetIntValue();
        bool GetBoolValue();
        double GetDoubleValue();
        string GetStringValue();
    }

    public interface UserVariable : Variable
    {
    }

    public interface RoomVariable : Variable
    {
    }

    public abstract class BaseVariable : Variable
    {
        protected BaseVariable(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
        public int GetIntValue() => SFSDataCodec.ToInt(Value);
        public bool GetBoolValue() => SFSDataCodec.ToBool(Value);
        public double GetDoubleValue() => SFSDataCodec.ToDouble(Value);
        public string GetStringValue() => SFSDataCodec.ToStr(Value);
    }

    public class SFSUserVariable : BaseVariable, UserVariable
    {
        public SFSUserVariable(string name, object value) : base(name, value)
        {
        }
    }

    public class SFSRoomVariable : BaseVariable, RoomVariable
    {
        public SFSRoomVariable(string name, object value) : base(name, value)
        {
        }
    }
}
