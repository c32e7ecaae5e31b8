/*
 * Attribute that can be placed several times on almost any kind of code element and is not
 * inherited; it carries three flags and a feature string. The constructor sets their defaults from
 * the embedded tables, and each property reads or writes its own backing field.
 */
#region Using Directives

using System;

#endregion

namespace A
{
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
  public sealed class ObfuscationControlAttribute : Attribute
  {
    /// <summary>
    /// Each default flag is true when its table value is nonzero.
    /// </summary>
    public ObfuscationControlAttribute()
    {
      _applyToMembers        = EmbeddedDataReader.ReadInt32(4643) != 0;
      _exclude               = EmbeddedDataReader.ReadInt32(4647) != 0;
      _feature               = StringResources.GetString(860);
      _strip                 = EmbeddedDataReader.ReadInt32(4651) != 0;
    }

    public bool Exclude
    {
        get { return _exclude;  }
        set { _exclude = value; }
    }
    private bool _exclude;

    public string Feature
    {
        get { return _feature;  }
        set { _feature = value; }
    }
    private string _feature;

    public bool ApplyToMembers
    {
        get { return _applyToMembers;  }
        set { _applyToMembers = value; }
    }
    private bool _applyToMembers;

    public bool StripAfterObfuscation
    {
        get { return _strip;  }
        set { _strip = value; }
    }
    private bool _strip;
  }
}
