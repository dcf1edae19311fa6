using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Resources;

namespace Licensing
{
    internal sealed class WebSocketClient
    {
        private readonly TcpClient client;
        private NetworkStream stream;
        private bool isOpen;

        public event Action<string> MessageReceived;

        public event Action Closed;

        public WebSocketClient(TcpClient tcpClient)
        {
            client = tcpClient;
        }

        public void CloseSocket()
        {
            try
            {
                client.Close();
            }
            catch
            {
            }
        }

        public async Task RunAsync(CancellationToken cancellationToken)
        {
            stream = client.GetStream();
            try
            {
                if (!await PerformHandshakeAsync())
                {
                    return;
                }
                isOpen = true;
                await ReceiveLoopAsync(cancellationToken);
            }
            finally
            {
                isOpen = false;
                this.Closed?.Invoke();
                try
                {
                    client.Close();
                }
                catch
                {
                }
            }
        }

        private async Task<bool> PerformHandshakeAsync()
        {
            byte[] array = new byte[4096];
            int num = 0;
            string input;
            do
            {
                int read = await this.stream.ReadAsync(array, num, array.Length - num);
                if (read <= 0)
                {
                    return false;
                }
                num += read;
                input = Encoding.UTF8.GetString(array, 0, num);
            }
            while (!input.Contains(StringCache.HandshakeResponseEnd()) && num < array.Length);
            Match match = Regex.Match(input, StringCache.HandshakeKeyPattern());
            if (!match.Success)
            {
                return false;
            }
            string key = match.Groups[1].Value.Trim();
            string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(key + StringCache.WebSocketGuid())));
            string response = StringCache.HandshakeResponseStart() + accept + StringCache.HandshakeResponseEnd();
            byte[] bytes = Encoding.UTF8.GetBytes(response);
            await this.stream.WriteAsync(bytes, 0, bytes.Length);
            return true;
        }

        private async Task ReceiveLoopAsync(CancellationToken cancellationToken)
        {
            byte[] array = new byte[8];
            List<byte> message = null;
            while (!cancellationToken.IsCancellationRequested && this.client.Connected)
            {
                if (!(await ReadExactAsync(array, 2)))
                {
                    break;
                }
                int num = array[0] & 0xF;
                if (num == 8)
                {
                    break;
                }
                bool fin = (array[0] & 0x80) != 0;
                bool flag = (array[1] & 0x80) != 0;
                long num2 = array[1] & 0x7F;
                if (num2 == 126)
                {
                    if (!(await ReadExactAsync(array, 2)))
                    {
                        break;
                    }
                    num2 = (array[0] << 8) | array[1];
                }
                else if (num2 == 127)
                {
                    if (!(await ReadExactAsync(array, 8)))
                    {
                        break;
                    }
                    num2 = 0L;
                    for (int i = 0; i < 8; i++)
                    {
                        num2 = (num2 << 8) | array[i];
                    }
                }
                byte[] mask = new byte[4];
                if (flag && !(await ReadExactAsync(mask, 4)))
                {
                    break;
                }
                byte[] array2 = new byte[num2];
                if (num2 > 0 && !(await ReadExactAsync(array2, (int)num2)))
                {
                    break;
                }
                if (flag)
                {
                    for (int j = 0; j < array2.Length; j++)
                    {
                        array2[j] ^= mask[j % 4];
                    }
                }
                if (num == 1)
                {
                    message = new List<byte>();
                }
                if (message != null && num <= 1)
                {
                    message.AddRange(array2);
                    if (fin)
                    {
                        this.MessageReceived?.Invoke(Encoding.UTF8.GetString(message.ToArray()));
                        message = null;
                    }
                }
            }
        }

        private async Task<bool> ReadExactAsync(byte[] buffer, int count)
        {
            int x = 0;
            while (x < count)
            {
                int num;
                try
                {
                    num = await this.stream.ReadAsync(buffer, x, count - x);
                }
                catch
                {
                    return false;
                }
                if (num <= 0)
                {
                    return false;
                }
                x += num;
            }
            return true;
        }

        public void SendText(string message)
        {
            if (!isOpen || !client.Connected)
            {
                return;
            }
            try
            {
                byte[] array = BuildFrame(Encoding.UTF8.GetBytes(message));
                stream.Write(array, 0, array.Length);
            }
            catch
            {
            }
        }

        private static byte[] BuildFrame(byte[] payload)
        {
            int num = payload.Length;
            byte[] array;
            if (num < 126)
            {
                array = new byte[2]
                {
                    129,
                    (byte)num
                };
            }
            else if (num < 65536)
            {
                array = new byte[4]
                {
                    129,
                    126,
                    (byte)(num >> 8),
                    (byte)(num & 0xFF)
                };
            }
            else
            {
                array = new byte[10];
                array[0] = 129;
                array[1] = 127;
                for (int num2 = 9; num2 >= 2; num2--)
                {
                    array[num2] = (byte)(num & 0xFF);
                    num >>= 8;
                }
            }
            byte[] array2 = new byte[array.Length + payload.Length];
            Buffer.BlockCopy(array, 0, array2, 0, array.Length);
            Buffer.BlockCopy(payload, 0, array2, array.Length, payload.Length);
            return array2;
        }
    }
}
