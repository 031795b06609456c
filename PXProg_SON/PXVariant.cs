/*
 * Holds a named value in a tree that XmlSerializer can write and read: each node has a name, an
 * untyped data object and an optional list of child nodes. Typed accessors keep settings as
 * children with fixed names: ACTUAL, MIN and MAX for a range, an AKTIV node holding an ACTUAL
 * child, PROG for a flag, and PIN nodes found by value. Add methods create any missing child and
 * then write it, Set methods only overwrite children that already exist, and Get methods read them
 * back. The child list starts out null and is created by the first AddAttribute, and several
 * lookups throw until it exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GalveRix
{
    /// <summary>
    /// The data field is typed only as Object, and this attribute lets XmlSerializer accept a
    /// SensorID instance stored there.
    /// </summary>
    [XmlInclude(typeof(SensorID))]
    public class PXVariant
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild nodes.
        /// </summary>
        public PXVariant()
        {
        }

        public string name;
        public Object data;

        /// <summary>
        /// Returns default(T) when data is null. Otherwise a value type is unboxed, which needs the
        /// exact stored type: data holding an int and read as ushort throws InvalidCastException.
        /// </summary>
        public T GetData<T>()
        {
            if (data == null)
                return default(T);
            return (T)data;
        }

        public void SetData<T>(T data)
        {
            this.data = data;
        }

        /// <summary>
        /// Child nodes. This stays null until AddAttribute creates it.
        /// </summary>
        public List<PXVariant> attributes;
        /// <summary>
        /// Removes the first direct child that is the same object; it does nothing if the child is
        /// absent and throws if attributes is null.
        /// </summary>
        public void Remove(PXVariant variant)
        {
            attributes.Remove(variant);
        }

        /// <summary>
        /// Searches the list depth-first, comparing nodes by reference. The child is added under
        /// every occurrence of the parent, and nothing happens when the parent is not found. A node
        /// that matches is not searched further below.
        /// </summary>
        private void AddPXVariant(PXVariant attribute, PXVariant var, List<PXVariant> attributelist)
        {
            foreach (PXVariant att in attributelist)
            {
                if (att == attribute)
                {
                    if (att.attributes == null)
                        att.attributes = new List<PXVariant>();
                    att.attributes.Add(var);
                }
                else
                {
                    if (att.attributes != null)
                        AddPXVariant(attribute, var, att.attributes);
                }
                
            }
        }

        /// <summary>
        /// Only descendants are searched, not this node itself, so adding directly under this node
        /// needs AddAttribute. A null attributes list makes the foreach throw.
        /// </summary>
        public void AddPXVariant(PXVariant parent, PXVariant child)
        {
            AddPXVariant(parent, child, attributes);
        }

        public void AddAttribute(PXVariant var)
        {
            if(attributes == null)
                attributes = new List<PXVariant>();
            attributes.Add(var);
        }

        /// <summary>
        /// Returns the first direct child with a matching name. The catch turns the exception from
        /// a null list into a null result.
        /// </summary>
        public PXVariant GetAttribute(String name)
        {
            try
            {
                foreach (PXVariant dummy in attributes)
                {
                    if (dummy.name == name)
                        return dummy;
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// An index past the last child gives null, but a negative index or a null list throws.
        /// </summary>
        public PXVariant GetAttribute(int index)
        {
            if (index >= attributes.Count())
                return null;
            return attributes[index];
        }

        /// <summary>
        /// Checks direct children named "PIN" whose data unboxes to a ushort equal to pin. A PIN
        /// child holding any other type throws.
        /// </summary>
        public PXVariant GetFromPin(ushort pin)
        {
            foreach(PXVariant var in attributes)
            {
                if (var.name == "PIN" && pin == var.GetData<ushort>())
                    return var;
            }
            return null;
        }

        /// <summary>
        /// Returns null when none of the ACTUAL, MAX and MIN children exists. Otherwise any field
        /// without a child keeps the value a new MinMaxDef starts with, and a duplicated name is
        /// set by its last occurrence.
        /// </summary>
        public MinMaxDef GetMinMaxDef()
        {
            MinMaxDef ret = null;
            foreach (PXVariant var in attributes)
            {
                switch (var.name)
                {
                    case "ACTUAL":
                        if (ret == null)
                            ret = new MinMaxDef();
                        ret.Actual = var.GetData<ushort>();
                        break;
                    case "MAX":
                        if (ret == null)
                            ret = new MinMaxDef();
                        ret.Max = var.GetData<ushort>();
                        break;

                    case "MIN":
                        if (ret == null)
                            ret = new MinMaxDef();
                        ret.Min = var.GetData<ushort>();
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates each missing ACTUAL, MIN and MAX child in that order, then writes its value. It
        /// works on a node with no list yet, since GetAttribute then returns null and AddAttribute
        /// creates the list. Only the first child of each name is written.
        /// </summary>
        public void AddMinMaxDef(MinMaxDef value)
        {
            PXVariant tempvar = GetAttribute("ACTUAL");
            if (tempvar == null)
            {
                tempvar = new PXVariant();
                tempvar.name = "ACTUAL";
                this.AddAttribute(tempvar);
            }
            tempvar.SetData<ushort>(value.Actual);

            tempvar = GetAttribute("MIN");
            if (tempvar == null)
            {
                tempvar = new PXVariant();
                tempvar.name = "MIN";
                this.AddAttribute(tempvar);
            }
            tempvar.SetData<ushort>(value.Min);

            tempvar = GetAttribute("MAX");
            if (tempvar == null)
            {
                tempvar = new PXVariant();
                tempvar.name = "MAX";
                this.AddAttribute(tempvar);
            }
            tempvar.SetData<ushort>(value.Max);
        }

        /// <summary>
        /// Writes only children that already exist, every one with a matching name, and does
        /// nothing when the node has no child list.
        /// </summary>
        public void SetMinMaxDef(MinMaxDef value)
        {
            if (attributes == null)
                return;
            foreach (PXVariant var in attributes)
            {
                switch (var.name)
                {
                    case "ACTUAL":
                        var.SetData<ushort>(value.Actual);
                        break;
                    case "MAX":
                        var.SetData<ushort>(value.Max);
                        break;

                    case "MIN":
                        var.SetData<ushort>(value.Min);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the two-level path AKTIV then ACTUAL, creating either node if missing, and stores
        /// the string in the ACTUAL node.
        /// </summary>
        public void AddAktiv(ActDef<string> val)
        {
            PXVariant tempvar = GetAttribute("AKTIV");
            if (tempvar == null)
            {
                tempvar = new PXVariant();
                tempvar.name = "AKTIV";
                AddAttribute(tempvar);

            }
            PXVariant tt = tempvar.GetAttribute("ACTUAL");
            if (tt == null)
            {
                tt = new PXVariant();
                tt.name = "ACTUAL";
                tempvar.AddAttribute(tt);
            }
            tt.SetData<string>(val.Actual);

        }

        /// <summary>
        /// Same path as the string overload but stores a bool, so a later read through GetAktiv
        /// with ActDef&lt;string&gt; would fail the cast.
        /// </summary>
        public void AddAktiv(ActDef<bool> val)
        {
            PXVariant tempvar = GetAttribute("AKTIV");
            if (tempvar == null)
            {
                tempvar = new PXVariant();
                tempvar.name = "AKTIV";
                AddAttribute(tempvar);

            }
            PXVariant tt = tempvar.GetAttribute("ACTUAL");
            if (tt == null)
            {
                tt = new PXVariant();
                tt.name = "ACTUAL";
                tempvar.AddAttribute(tt);
            }
            tt.SetData<bool>(val.Actual);

        }

        /// <summary>
        /// Returns false only when AKTIV is missing. It returns true even when there is no ACTUAL
        /// child, and then val is left unchanged. An AKTIV node with a null child list throws in
        /// GetAllRootAttributes.
        /// </summary>
        public bool GetAktiv(ref ActDef<string> val)
        {
            PXVariant tempvar = GetAttribute("AKTIV");
            if (tempvar == null)
                return false;
            foreach (PXVariant attr in tempvar.GetAllRootAttributes()) 
            {
                switch (attr.name)
                {
                    case "ACTUAL":
                        val.Actual = attr.GetData<string>();
                        break;
                }
            }
            return true;
            
        }

        /// <summary>
        /// Overwrites ACTUAL under an AKTIV node that already exists and creates nothing.
        /// </summary>
        public void SetAktiv(ActDef<string> val)
        {
            PXVariant tempvar = GetAttribute("AKTIV");
            if (tempvar == null)
                return;
            foreach (PXVariant attr in tempvar.GetAllRootAttributes())
            {
                switch (attr.name)
                {
                    case "ACTUAL":
                        attr.SetData<string>(val.Actual);
                        break;
                }
            }

        }

        /// <summary>
        /// Bool counterpart of the string reader; an ACTUAL child with null data reads as false.
        /// </summary>
        public bool GetAktiv(ref ActDef<bool> val)
        {
            PXVariant tempvar = GetAttribute("AKTIV");
            if (tempvar == null)
                return false;
            foreach (PXVariant attr in tempvar.GetAllRootAttributes())
            {
                switch (attr.name)
                {
                    case "ACTUAL":
                        val.Actual = attr.GetData<bool>();
                        break;
                }
            }
            return true;

        }

        public void SetAktiv(ActDef<bool> val)
        {
            PXVariant tempvar = GetAttribute("AKTIV");
            if (tempvar == null)
                return;
            foreach (PXVariant attr in tempvar.GetAllRootAttributes())
            {
                switch (attr.name)
                {
                    case "ACTUAL":
                        attr.SetData<bool>(val.Actual);
                        break;
                }
            }

        }

        /// <summary>
        /// Returns false when PROG is missing or its data is null.
        /// </summary>
        public bool GetUserprogbar()
        {
            PXVariant tempvar = GetAttribute("PROG");
            if (tempvar == null)
                return false;
            return tempvar.GetData<bool>();
        }

        /// <summary>
        /// Creates PROG if it is missing, then stores the flag.
        /// </summary>
        public void AddUserProgbar(bool value)
        {
            PXVariant tempvar = GetAttribute("PROG");
            if (tempvar == null)
            {
                tempvar = new PXVariant();
                tempvar.name = "PROG";
                AddAttribute(tempvar);
            }
            tempvar.SetData<bool>(value);
        }

        /// <summary>
        /// Stores the flag only when PROG already exists.
        /// </summary>
        public void SetUserprogbar(bool value)
        {
            PXVariant tempvar = GetAttribute("PROG");
            if (tempvar == null)
                return;

            tempvar.SetData<bool>(value);
        }

        /// <summary>
        /// Makes a shallow copy: changing the returned list does not affect attributes, but the
        /// nodes themselves are shared. It throws ArgumentNullException if attributes is null.
        /// </summary>
        public List<PXVariant> GetAllRootAttributes()
        {
            List<PXVariant> att = new List<PXVariant>(attributes);
            return att;
        }

    }
}
