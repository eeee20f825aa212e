// Stand-in for SQL Server, for this project's runs and tests: it listens on 127.0.0.1 at the port its
// command line gives, speaks the part of SQL Server's wire protocol (TDS 7.4, MS-TDS) that
// System.Data.SqlClient uses with these applications, without TLS, and hands storage and queries to
// SQLite (Engine.cs). Any login is let in; its database name picks the database.
//   mono SqlServerStandIn.exe PORT SCRIPT.sql...   (each script makes the database named as its file)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Dictionary<string, Engine> databases = new Dictionary<string, Engine>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < args.Length; i++)
            {
                databases[Path.GetFileNameWithoutExtension(args[i])] = new Engine(File.ReadAllText(args[i]));
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + args[0] + ": " + string.Join(", ", databases.Keys));
            while (true)
            {
                // Each connection is served on its own thread: the host keeps pooled connections open side by side.
                Thread thread = new Thread(new Session(listener.AcceptTcpClient(), databases).Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }

    public class Session
    {
        const byte Batch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login = 0x10, PreLogin = 0x12;
        const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;
        const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, DateTimeN = 0x6F, NVarChar = 0xE7;
        const ushort More = 0x01, Failed = 0x02, Counted = 0x10, Attended = 0x20;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly IDictionary<string, Engine> databases;
        Engine engine;
        int packetSize = 4096;
        byte[] input;
        int position;
        BinaryWriter output;

        public Session(TcpClient client, IDictionary<string, Engine> databases)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.databases = databases;
        }

        public void Run()
        {
            try
            {
                byte type;
                while (ReadMessage(out type))
                {
                    int nextPacketSize = packetSize;
                    MemoryStream reply = new MemoryStream();
                    output = new BinaryWriter(reply);
                    try
                    {
                        if (type == PreLogin) WritePreLogin();
                        else if (type == Login) nextPacketSize = DoLogin();
                        else if (engine == null) throw new InvalidOperationException("Log in first.");
                        else if (type == Batch) DoBatch();
                        else if (type == Rpc) DoRpc();
                        else if (type == Attention) Done(DoneToken, Attended, 0);
                        else throw new NotSupportedException("TDS messages of type " + type + " are not served here.");
                    }
                    catch (Exception e)
                    {
                        if (e is IOException) throw;
                        reply = new MemoryStream();
                        output = new BinaryWriter(reply);
                        // Every failure goes back as error 50000 at severity 16 with the
                        // exception's own message, whereas SQL Server reports its own number for
                        // each kind of failure, such as a syntax error.
                        Error(50000, 16, e.Message, "");
                        Done(DoneToken, Failed, 0);
                    }
                    Send(reply.ToArray());
                    packetSize = nextPacketSize;
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                client.Close();
            }
        }

        bool ReadMessage(out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                type = 0;
                if (!ReadFully(header))
                {
                    return false;
                }
                type = header[0];
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(body))
                {
                    return false;
                }
                message.Write(body, 0, body.Length);
            } while ((header[1] & 1) == 0);
            input = message.ToArray();
            position = 0;
            return true;
        }

        bool ReadFully(byte[] buffer)
        {
            for (int done = 0, n; done < buffer.Length; done += n)
            {
                n = stream.Read(buffer, done, buffer.Length - done);
                if (n <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        void Send(byte[] data)
        {
            int offset = 0;
            byte id = 1;
            do
            {
                int size = Math.Min(packetSize - 8, data.Length - offset);
                byte[] packet = new byte[size + 8];
                packet[0] = Reply;
                packet[1] = (byte)(offset + size == data.Length ? 1 : 0);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                // Bytes 4 and 5 of each packet header stay zero, where SQL Server puts the
                // session's process id.
                packet[6] = id++;
                Buffer.BlockCopy(data, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < data.Length);
        }

        // Options VERSION, ENCRYPTION (not supported, so no TLS), INSTOPT and MARS, then their values.
        void WritePreLogin()
        {
            byte[][] values = { new byte[] { 14, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] options = { 0, 1, 2, 4 };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                output.Write(new byte[] { options[i], (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length });
                offset += values[i].Length;
            }
            output.Write((byte)0xFF);
            foreach (byte[] value in values)
            {
                output.Write(value);
            }
        }

        int DoLogin()
        {
            int requested = BitConverter.ToInt32(input, 8);
            int at = BitConverter.ToUInt16(input, 68), length = BitConverter.ToUInt16(input, 70);
            string name = Encoding.Unicode.GetString(input, at, length * 2);
            if (!databases.TryGetValue(name, out engine))
            {
                Error(4060, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.", "");
                Done(DoneToken, Failed, 0);
                return packetSize;
            }
            int size = requested >= 512 && requested <= 32767 ? requested : packetSize;
            Token(0xE3, w => { w.Write((byte)1); BVarChar(w, name); BVarChar(w, "master"); });
            Token(0xE3, w => { w.Write((byte)7); w.Write((byte)Collation.Length); w.Write(Collation); w.Write((byte)0); });
            Token(0xE3, w => { w.Write((byte)4); BVarChar(w, size.ToString()); BVarChar(w, packetSize.ToString()); });
            Token(0xAD, w =>
            {
                w.Write((byte)1);
                // The login reply always claims TDS 7.4, whatever version the client asked for,
                // whereas SQL Server answers with the version it agrees to.
                w.Write(new byte[] { 0x74, 0, 0, 4 });
                BVarChar(w, "SQL Server stand-in");
                w.Write(new byte[] { 14, 0, 0, 0 });
            });
            Done(DoneToken, 0, 0);
            return size;
        }

        // A batch that names a procedure alone (or EXEC with it) runs it; any other batch goes to SQLite.
        void DoBatch()
        {
            position = BitConverter.ToInt32(input, 0);
            string text = Encoding.Unicode.GetString(input, position, input.Length - position).Trim();
            Match call = Regex.Match(text, @"^(?:EXEC(?:UTE)?\s+)?(?:\[?dbo\]?\.)?\[?(\w+)\]?\s*;?$", RegexOptions.IgnoreCase);
            if (call.Success)
            {
                Call(call.Groups[1].Value, new List<KeyValuePair<string, object>>(), More);
                Done(DoneToken, 0, 0);
                return;
            }
            // A failing batch ends in Run's handler, with the error and a failed status.
            int affected;
            Results(engine.Execute(text, new Dictionary<string, object>(), out affected), affected, DoneToken);
            Done(DoneToken, 0, 0);
        }

        void DoRpc()
        {
            position = BitConverter.ToInt32(input, 0);
            int length = ReadUInt16();
            // SQL Server also takes calls that give a well-known system procedure by number, such
            // as sp_executesql; here they are refused, so only calls by name work.
            if (length == 0xFFFF)
            {
                throw new NotSupportedException("Only procedures called by name are served here.");
            }
            string name = Encoding.Unicode.GetString(input, position, length * 2);
            position += length * 2 + 2;
            List<KeyValuePair<string, object>> arguments = new List<KeyValuePair<string, object>>();
            while (position < input.Length)
            {
                int nameLength = input[position];
                string argument = Encoding.Unicode.GetString(input, position + 1, nameLength * 2);
                // The byte after each parameter name holds its status flags and is skipped, so
                // output parameters never get a value back, whereas SQL Server returns them after
                // the call in RETURNVALUE tokens.
                position += nameLength * 2 + 2;
                arguments.Add(new KeyValuePair<string, object>(argument, ReadValue()));
            }
            Call(name, arguments, 0);
        }

        int ReadUInt16()
        {
            position += 2;
            return BitConverter.ToUInt16(input, position - 2);
        }

        object ReadValue()
        {
            byte type = input[position++];
            if (type == NVarChar)
            {
                int max = ReadUInt16();
                position += Collation.Length;
                if (max != 0xFFFF)
                {
                    int length = ReadUInt16();
                    position += length == 0xFFFF ? 0 : length;
                    return length == 0xFFFF ? (object)DBNull.Value : Encoding.Unicode.GetString(input, position - length, length);
                }
                // nvarchar(max): a total length, then chunks up to one of length 0.
                ulong total = BitConverter.ToUInt64(input, position);
                position += 8;
                if (total == ulong.MaxValue)
                {
                    return DBNull.Value;
                }
                StringBuilder text = new StringBuilder();
                for (int chunk; (chunk = BitConverter.ToInt32(input, position)) > 0; position += chunk)
                {
                    position += 4;
                    text.Append(Encoding.Unicode.GetString(input, position, chunk));
                }
                position += 4;
                return text.ToString();
            }
            if (type != IntN && type != BitN && type != FloatN && type != DateTimeN)
            {
                throw new NotSupportedException("Parameters of TDS type 0x" + type.ToString("X2") + " are not served here.");
            }
            int size = input[position + 1], at = position + 2;
            position = at + size;
            if (size == 0)
            {
                return DBNull.Value;
            }
            if (type == BitN)
            {
                return input[at] != 0;
            }
            if (type == FloatN)
            {
                return size == 4 ? BitConverter.ToSingle(input, at) : BitConverter.ToDouble(input, at);
            }
            if (type == DateTimeN)
            {
                return size == 4
                    ? Epoch.AddDays(BitConverter.ToUInt16(input, at)).AddMinutes(BitConverter.ToUInt16(input, at + 2))
                    : Epoch.AddDays(BitConverter.ToInt32(input, at)).AddTicks(BitConverter.ToUInt32(input, at + 4) * 100000L / 3);
            }
            return size == 1 ? input[at] : size == 2 ? BitConverter.ToInt16(input, at)
                : size == 4 ? BitConverter.ToInt32(input, at) : BitConverter.ToInt64(input, at);
        }

        // Values bind to the procedure's parameters by name, or by position where they come unnamed.
        void Call(string name, List<KeyValuePair<string, object>> arguments, ushort more)
        {
            Procedure procedure;
            string problem = null;
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (!engine.Procedures.TryGetValue(name, out procedure))
            {
                Error(2812, 16, "Could not find stored procedure '" + name + "'.", "");
                Done(DoneProcToken, (ushort)(Failed | more), 0);
                return;
            }
            for (int i = 0; i < arguments.Count && problem == null; i++)
            {
                string key = arguments[i].Key.TrimStart('@').Length > 0 ? arguments[i].Key
                    : i < procedure.Parameters.Count ? procedure.Parameters[i] : null;
                if (key == null)
                    problem = "Procedure or function " + name + " has too many arguments specified.";
                else if (!procedure.Parameters.Exists(p => string.Equals(p, key, StringComparison.OrdinalIgnoreCase)))
                    problem = key + " is not a parameter for procedure " + name + ".";
                else
                    values[key] = arguments[i].Value;
            }
            foreach (string parameter in procedure.Parameters)
            {
                if (problem == null && !values.ContainsKey(parameter))
                    problem = "Procedure or function '" + name + "' expects parameter '" + parameter + "', which was not supplied.";
            }
            try
            {
                if (problem == null)
                {
                    int affected;
                    Results(engine.Execute(procedure.Body, values, out affected), affected, DoneInProcToken);
                    // The return status is always 0, whereas SQL Server sends the value the
                    // procedure returned.
                    output.Write((byte)0x79);
                    output.Write(0);
                    Done(DoneProcToken, more, 0);
                    return;
                }
            }
            catch (SqliteException e)
            {
                problem = e.Message;
            }
            Error(50000, 16, problem, name);
            Done(DoneProcToken, (ushort)(Failed | more), 0);
        }

        void Results(List<ResultSet> results, int affected, byte doneToken)
        {
            foreach (ResultSet result in results)
            {
                output.Write((byte)0x81);
                output.Write((ushort)result.Names.Length);
                for (int i = 0; i < result.Names.Length; i++)
                {
                    byte kind = Kind(result.Types[i]);
                    output.Write(0);
                    output.Write((ushort)1);
                    output.Write(kind);
                    if (kind == NVarChar)
                    {
                        output.Write((ushort)8000);
                        output.Write(Collation);
                    }
                    else
                    {
                        output.Write((byte)(kind == IntN ? 4 : kind == BitN ? 1 : 8));
                    }
                    BVarChar(output, result.Names[i]);
                }
                foreach (object[] row in result.Rows)
                {
                    output.Write((byte)0xD1);
                    for (int i = 0; i < row.Length; i++)
                    {
                        WriteValue(Kind(result.Types[i]), row[i]);
                    }
                }
                Done(doneToken, More | Counted, result.Rows.Count, 0xC1);
            }
            if (affected >= 0)
            {
                Done(doneToken, More | Counted, affected);
            }
        }

        static byte Kind(Type type)
        {
            // Every integer type, bigint included, goes out as a 4-byte int column and decimal as
            // float, whereas SQL Server keeps bigint and decimal columns in their own types.
            if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte)) return IntN;
            if (type == typeof(bool)) return BitN;
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return FloatN;
            if (type == typeof(DateTime)) return DateTimeN;
            return NVarChar;
        }

        void WriteValue(byte kind, object value)
        {
            if (value == null || value is DBNull)
            {
                if (kind == NVarChar) output.Write((ushort)0xFFFF);
                else output.Write((byte)0);
            }
            else if (kind == IntN)
            {
                output.Write((byte)4);
                output.Write(Convert.ToInt32(value));
            }
            else if (kind == BitN)
            {
                output.Write((byte)1);
                output.Write(Convert.ToBoolean(value));
            }
            else if (kind == FloatN)
            {
                output.Write((byte)8);
                output.Write(Convert.ToDouble(value));
            }
            else if (kind == DateTimeN)
            {
                DateTime time = Convert.ToDateTime(value);
                output.Write((byte)8);
                output.Write((int)(time.Date - Epoch).TotalDays);
                output.Write((uint)Math.Min(25919999, (time.TimeOfDay.Ticks * 3 + 50000) / 100000));
            }
            else
            {
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                // Every text column is declared as 8000 bytes, so longer text is cut to 4000
                // UTF-16 units; SQL Server sends an nvarchar(max) value whole.
                int length = Math.Min(text.Length, 8000);
                output.Write((ushort)length);
                output.Write(text, 0, length);
            }
        }

        void Error(int number, byte severity, string message, string procedure)
        {
            Token(0xAA, w =>
            {
                w.Write(number);
                w.Write((byte)1);
                w.Write(severity);
                w.Write((ushort)message.Length);
                w.Write(Encoding.Unicode.GetBytes(message));
                // The server name is a fixed text and the line number is always 1, whereas SQL
                // Server gives its own name and the line that failed.
                BVarChar(w, "stand-in");
                BVarChar(w, procedure);
                w.Write(1);
            });
        }

        void Done(byte token, ushort status, long count, ushort command = 0)
        {
            output.Write(token);
            output.Write(status);
            output.Write(command);
            output.Write(count);
        }

        void Token(byte token, Action<BinaryWriter> body)
        {
            MemoryStream data = new MemoryStream();
            body(new BinaryWriter(data));
            output.Write(token);
            output.Write((ushort)data.Length);
            output.Write(data.ToArray());
        }

        static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
