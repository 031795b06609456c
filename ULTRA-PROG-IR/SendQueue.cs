/*
 * A first-in, first-out list of telegrams, taken one at a time. Reads and writes share one record.
 * For a read, length holds the length to read and data is an empty array; for a write, length
 * holds the verify length and data the bytes to write. GetStuff dequeues the next record into its
 * ref parameters.
 */
using System.Collections.Generic;

namespace GalveRix
{
    /// <summary>
    /// Warteschlange der Telegramme an den Sensor (Lesen und Schreiben), die nacheinander gesendet werden
    /// </summary>
    public class SendQueue
    {
        private class Stuff
        {
            public byte command;
            public byte length;
            public byte[] data;
            public bool read;
        }

        private Queue<Stuff> queue = new Queue<Stuff>();

        public void AddReadStuff(byte command, byte readLength)
        {
            Stuff stuff = new Stuff();
            stuff.command = command;
            stuff.length = readLength;
            // An empty array instead of null, so callers can use data.Length for reads as well.
            stuff.data = new byte[0];
            stuff.read = true;
            queue.Enqueue(stuff);
        }

        public void AddWriteStuff(byte command, byte verifyLength, byte[] data)
        {
            Stuff stuff = new Stuff();
            stuff.command = command;
            stuff.length = verifyLength;
            // The array is stored by reference, so later changes by the caller show up in the sent
            // telegram.
            stuff.data = data;
            stuff.read = false;
            queue.Enqueue(stuff);
        }

        public bool SendStuffAvailable()
        {
            return queue.Count > 0;
        }

        /// <summary>
        /// holt das nächste Telegramm aus der Warteschlange
        /// </summary>
        /// <returns>false, wenn die Warteschlange leer ist</returns>
        public bool GetStuff(ref byte command, ref byte length, ref byte[] data, ref bool read)
        {
            // On an empty queue the ref arguments keep their values.
            if (queue.Count == 0)
                return false;
            Stuff stuff = queue.Dequeue();
            command = stuff.command;
            length = stuff.length;
            data = stuff.data;
            read = stuff.read;
            return true;
        }

        public void Clear()
        {
            queue.Clear();
        }
    }
}
