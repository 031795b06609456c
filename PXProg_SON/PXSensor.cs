/*
 * Represents a sensor as a tree of PXVariant nodes under one Root, with each node's children kept
 * in its attributes list. The copy constructor rebuilds that tree node by node through deepcopy,
 * and the add, remove and lookup calls are passed on to Root. GetPins reads the tree back as pin
 * numbers.
 */
using System.Collections.Generic;

namespace GalveRix
{
    public class PXSensor
    {
        public PXVariant Root;

        public PXSensor()
        {
            Root = new PXVariant();
        }
        public PXSensor(PXSensor sensor)
        {
            Root = new PXVariant();
            // A null source attributes list leaves the new Root's list untouched.
            deepcopy(ref Root.attributes, sensor.Root.attributes);
            Root.name = sensor.Root.name;
        }
        protected void deepcopy(ref List<PXVariant> dst, List<PXVariant> src)
        {
            if (null != src)
            {
                PXVariant[] arr = new PXVariant[src.Count];
                src.CopyTo(arr);
                // The array copy only sizes the list, since the loop replaces every slot with a
                // new node whose name and data are assigned directly.
                dst = new List<PXVariant>(arr);
                for (int i = 0; i < src.Count; i++)
                {
                    dst[i] = new PXVariant { name = src[i].name, data = src[i].data };
                    // Recursing gives each child its own attributes lists, so later edits to the
                    // copy's structure leave the source tree unchanged.
                    deepcopy(ref dst[i].attributes, src[i].attributes);
                }
            }
        }
        public void RemovePXVariant(PXVariant Var)
        {
            Root.Remove(Var);
        }
        public void AddPXVariant(PXVariant Var)
        {
            Root.AddAttribute(Var);
        }
        public void AddPXVariant(PXVariant parent, PXVariant child)
        {
            Root.AddPXVariant(parent, child);
        }
        public ushort[] GetPins()
        {
            ushort[] pins = new ushort[0];
            List<ushort> listpins = new List<ushort>();
            foreach (PXVariant var in Root.attributes)
            {
                // Only direct children of Root are checked, by exact name; a Root holding
                // AUSGANG{PIN=3, PIN=5} and AUSGANG{PIN=7} yields [3, 5, 7], and no matches yields
                // an empty array.
                if ("AUSGANG" == var.name)
                {
                    foreach (PXVariant pin in var.attributes)
                    {
                        if (pin.name == "PIN")
                        {
                            listpins.Add(pin.GetData<ushort>());
                        }
                    }
                }
            }
            pins = new ushort[listpins.Count];
            listpins.CopyTo(pins);
            return pins;
        }

        public PXVariant GetAttribute(string parentname)
        {
            return Root.GetAttribute(parentname);
        }


    }
}
