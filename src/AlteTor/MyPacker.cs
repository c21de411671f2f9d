/*
 * Packs a directory tree into one archive file and unpacks it, ciphering file contents with a
 * key-driven byte stream cipher and checking them with a running byte sum. Pack collects a size
 * and a relative name for each file in one temp file and the ciphered contents in another. It then
 * writes a preamble (marker string, header length, key flag, compression level, zero byte),
 * followed by the header, the body and the sum. Unpack reads that layout back, deciphers each file
 * into a temp folder, compares the sum, and moves the files to the destination through an
 * overwrite prompt. The methods share the static buffers, the cipher box and crc, so calls must
 * not overlap; a small DragItemData holder pairs a list view with its dragged items.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Windows.Forms;

namespace AlteTor
{
    /// <summary>
    /// Holds a drag operation's source list view and the items being dragged; the list starts empty
    /// and callers fill it through DragItems.
    /// </summary>
    public class DragItemData : object
    {
        private CustomListView listView;
        private System.Collections.ArrayList dragItems;
        public DragItemData(CustomListView listView)
        {
            this.listView = listView;
            this.dragItems = new System.Collections.ArrayList();
        }

        public CustomListView ListView
        {
            get
            {
                return this.listView;
            }
        }

        /// <summary>
        /// Returns the field itself, so callers add and remove items on the same list this object
        /// holds.
        /// </summary>
        public System.Collections.ArrayList DragItems
        {
            get
            {
                return this.dragItems;
            }
        }
    }

    internal sealed class MyPacker
    {
        /// <summary>
        /// buf1 is the input and buf2 the output of every Crypt call; at 65536 bytes each, they cap
        /// one chunk and the text length ScrambleText, ToHexString and FromHexString can take.
        /// </summary>
        private static byte[] buf1 = new byte[65536]; // src buffer
        private static byte[] buf2 = new byte[65536]; // dest buffer
        /// <summary>
        /// Cipher state: a permutation of 0 to 255 that Crypt rebuilds from the key on each call.
        /// </summary>
        private static byte[] box = new byte[256]; // 256 bytes temporary buffer
        /// <summary>
        /// One prompt form is reused for every overwrite question in MoveUnpackedFiles.
        /// </summary>
        private static OverwritePrompt form = new OverwritePrompt();
        /// <summary>
        /// Used whenever no key is given; Pack sets the archive's key flag only for keys other than
        /// this one.
        /// </summary>
        private static readonly string defaultkey = StringDecoder.Decode(1657587360);
        /// <summary>
        /// useropt is the choice for the current file; sameopt, reset to None by Unpack, is a
        /// choice the user asked to repeat for the remaining files.
        /// </summary>
        private static DialogResult useropt, sameopt;
        /// <summary>
        /// Running 32-bit sum of plaintext bytes, added to by Crypt; Pack and Unpack reset it, and
        /// the text helpers also add to it.
        /// </summary>
        private static uint crc;

        [Serializable]
        private sealed class PackerException : Exception
        {
            public PackerException()
            {
            }

            /// <summary>
            /// Looks up strErrorID through AppContext's GetString, appends a decoded separator and
            /// strBody, and places that text into a decoded format string as the message.
            /// </summary>
            public PackerException(string strErrorID, string strBody) : base(string.Format(CultureInfo.CurrentUICulture, StringDecoder.Decode(1657587370), new object[]
            {
                AppContext.GetInstance().GetString(strErrorID) + StringDecoder.Decode(1657595106) + strBody
            }))
            {
            }
        }

        /* string Pack(string srcdir, string mypackfile, string strKey, byte CompressLevel)
		 * Packs all files of srcdir into mypackfile.
		 */
        internal static string Pack(string srcdir, string mypackfile, string strKey, byte CompressLevel)
        {
            // Empty on success, otherwise the caught exception's message, so callers test for an
            // empty string.
            string result = string.Empty; // no error
            crc = 0u; // initialize crc

            if (string.IsNullOrEmpty(strKey))
                strKey = defaultkey;

            // tmp1 is a temporary file, containing string info about packaged files, such as file path, name and size.
            // tmp2 is a temporary file containing the packaged file itself.
            string tmp1 = Path.GetTempFileName();
            // GetTempFileName creates both files empty, so OpenOrCreate below opens existing
            // files.
            string tmp2 = Path.GetTempFileName();
            FileStream infos = null;
            FileStream datas = null;

            try
            {
                infos = new FileStream(tmp1, FileMode.OpenOrCreate);
                datas = new FileStream(tmp2, FileMode.OpenOrCreate);
                BinaryWriter writer = new BinaryWriter(infos);
                // Each file adds an Int64 size and a relative name to the header stream and its
                // ciphered bytes to the body stream, while crc accumulates the plaintext bytes.
                PackFiles(Directory.GetFiles(srcdir, StringDecoder.Decode(1657587340), SearchOption.AllDirectories),
                    srcdir, writer, datas, strKey);

                // Closing the writer also closes infos, so tmp1 is complete before its size is
                // read below.
                writer.Close();
                datas.Close();

                datas = new FileStream(mypackfile, FileMode.Create); // open mypackfile, dropping any old content
                BinaryWriter WriterWith = new BinaryWriter(datas);
                WriterWith.Write(StringDecoder.Decode(1657587330)); // magic
                // Unpack adds this length to its fixed preamble size to find where the body
                // starts.
                WriterWith.Write(GetFileSize(tmp1)); // header file size
                byte useKey = 0;
                // Entering the default key explicitly gives flag 0, and Unpack then uses the
                // default key without prompting.
                if (strKey != defaultkey) // if user has input key
                    useKey = 1; // identifier
                WriterWith.Write(useKey);
                WriterWith.Write(CompressLevel);
                // A zero byte follows the compression level; Unpack reads it and ignores it.
                useKey = 0;
                WriterWith.Write(useKey);
                // An empty key makes Crypt copy bytes unchanged and leave crc alone, so header and
                // body are copied as they are and the sum stays that of the source files.
                PackFile(datas, tmp1, string.Empty); // append header to mypackfile
                PackFile(datas, tmp2, string.Empty); // append main body to mypackfile
                // The sum goes last; Unpack reads it as the 4 bytes after the final file's data.
                WriterWith.Write(crc);
                WriterWith.Close(); // end writing mypack file
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            finally
            {
                // These closes matter on failure paths; on success both streams are already
                // closed.
                if (infos != null)
                    infos.Close();
                if (datas != null)
                    datas.Close();
                // Temp files are removed whether or not packing worked, and delete errors are
                // ignored.
                try
                {
                    File.Delete(tmp1);
                }
                catch
                {
                }

                try
                {
                    File.Delete(tmp2);
                }
                catch
                {
                }
            }

            return result;
        }

        /* byte ReadFormatVersion(string mypackfile)
		 * Check mypackfile file version.
		 */
        internal static byte ReadFormatVersion(string mypackfile)
        {
            byte result;
            try
            {
                // Reads only the preamble: marker string, header length, key flag, then the
                // compression level byte that Pack wrote.
                BinaryReader infofile = new BinaryReader(new FileStream(mypackfile, FileMode.Open));
                try
                {
                    if (infofile.ReadString() != StringDecoder.Decode(1657587330))
                    {
                        throw new PackerException(StringDecoder.Decode(1657587573), mypackfile);
                    }
                    else
                    {
                        infofile.ReadInt64();
                        infofile.ReadByte();
                        byte PackLevel = infofile.ReadByte();
                        // Levels above 3 are treated like 0, so only 1, 2 or 3 come back; a stored
                        // 5, for example, becomes 0 and raises the format error.
                        if (PackLevel > 3)
                            PackLevel = 0;
                        if (PackLevel == 0)
                            throw new PackerException(StringDecoder.Decode(1657587573), mypackfile);
                        result = PackLevel;
                        return result;
                    }
                }
                finally
                {
                    infofile.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any error, including a bad marker or level, is shown to the user here and
                // reported as 0.
                MessageBox.Show(ex.Message, AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                result = 0;
            }

            return result;
        }

        /* string Unpack(string mypackfile, string dstdir)
		 * Unpack Main function, this is the real unpack part.
		 */
        internal static string Unpack(string mypackfile, string dstdir)
        {
            // Reset so the sum built while deciphering covers only this archive.
            crc = 0u; // initialize crc

            ProgressOverlayForm subWindow = new ProgressOverlayForm();

            // a tmp dir to store decrypted packaged files
            string tmp = Path.GetTempFileName();
            string result;
            try
            {
                FileStream datas = new FileStream(mypackfile, FileMode.Open);
                BinaryReader reader = new BinaryReader(datas);
                // The temp file name is deleted and reused as a folder name, giving a fresh folder
                // to extract into.
                try
                {

                    // Delete the tmp file
                    File.Delete(tmp);
                    // Create tmp folder
                    Directory.CreateDirectory(tmp);
                    string magic = reader.ReadString();
                    if (magic != StringDecoder.Decode(1657587330)) // magic, id
                    {
                        throw new PackerException(StringDecoder.Decode(1657587573), mypackfile);
                    }

                    long HeadDataLength = reader.ReadInt64(); // header length

                    string useKey;
                    // Flag 1 means Pack got a non-default key, so the user is asked for it; a
                    // cancelled dialog aborts before anything is extracted.
                    if (reader.ReadByte() == 1)
                    {
                        // ask for decryption key
                        using (PasswordForm form2 = new PasswordForm())
                        {
                            if (form2.ShowDialog() != DialogResult.OK)
                            {
                                throw new PackerException(StringDecoder.Decode(1657587549), mypackfile);
                            }

                            // An empty entry makes Crypt copy bytes without deciphering or
                            // summing, so the sum check then fails unless the stored sum is 0.
                            useKey = form2.TextBoxKey.Text; // input key by user
                        }
                    }
                    else
                    {
                        useKey = defaultkey;
                    }

                    // Pack wrote the compression level and then a zero byte here; both are
                    // skipped.
                    reader.ReadByte(); // identifier
                    reader.ReadByte(); // compress level

                    long nPos1 = 18L + HeadDataLength; // nPos1 is the end of the header, where the file data starts
                    // nPos2 grows by each file's size, so nPos1 + nPos2 is the start of the next
                    // file's ciphered bytes.
                    long nPos2 = 0L; // offset of the current file in the data section

                    subWindow.SetMaximum(100L);
                    subWindow.SetValue(0L);
                    subWindow.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657587529));
                    subWindow.Show();
                    subWindow.Refresh();
                    uint storedCrc = 0;

                    while (datas.Position < nPos1)
                    {
                        // Progress is the share of the header read so far; position 500 with nPos1
                        // 1000 shows 50.
                        subWindow.SetValue((long)System.Math.Round(100 * datas.Position / (double)nPos1));
                        // The header length variable is reused to hold this entry's file size, and
                        // it counts down as chunks are written.
                        HeadDataLength = reader.ReadInt64();
                        string fileName = reader.ReadString(); // file name
                        // The loop jumps between header and body, so the header position is saved
                        // here and restored after each file.
                        long nHeadPos = datas.Position; // remember current position in the header
                        datas.Position = nPos1 + nPos2; // point to file data start position

                        nPos2 += HeadDataLength;
                        string fullFileName;
                        // tmpRoot ends with one separator, so a sibling folder whose name merely
                        // starts with the temp name does not pass the check.
                        string tmpRoot = Path.GetFullPath(tmp).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        fullFileName = Path.GetFullPath(fileName.Insert(0, tmp + Path.DirectorySeparatorChar));
                        // Names whose full path resolves outside the temp folder, such as ones
                        // climbing up with "..", abort the unpack with the format error.
                        if (!fullFileName.StartsWith(tmpRoot, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new PackerException(StringDecoder.Decode(1657587573), mypackfile);
                        }
                        // check if folder exist
                        if (!Directory.Exists(Path.GetDirectoryName(fullFileName)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(fullFileName));
                        }

                        using (FileStream fileStream = new FileStream(fullFileName, FileMode.OpenOrCreate))
                        {
                            if (HeadDataLength > 0L)
                            {
                                do
                                {
                                    int mycount;
                                    // Chunks of at most 65536 bytes from the file's start match
                                    // the chunks Pack ciphered; since Crypt restarts its keystream
                                    // on every call, other boundaries would decipher wrongly. A
                                    // 70000-byte file is read as 65536 then 4464.
                                    if (HeadDataLength < 65536L)
                                    {
                                        mycount = (int)HeadDataLength;
                                    }
                                    else
                                    {
                                        mycount = 65536;
                                    }

                                    mycount = datas.Read(buf1, 0, mycount); // Read encrypted file to buf
                                    if (mycount == 0) // the archive ends before the file's data does
                                    {
                                        throw new PackerException(StringDecoder.Decode(1657587573), mypackfile);
                                    }

                                    // Deciphers buf1 into buf2 and adds the deciphered bytes to
                                    // crc.
                                    Crypt(mycount, useKey, false); // Decrypt buf
                                    HeadDataLength -= mycount;
                                    fileStream.Write(buf2, 0, mycount);
                                } while (HeadDataLength > 0L);
                            }
                        }

                        // These 4 bytes are the next file's first bytes unless this was the last
                        // file; then they are the trailing sum Pack wrote, and only that last read
                        // reaches the check.
                        datas.Read(buf1, 0, 4);
                        // Rebuilds a little-endian uint; bytes 16, 0, 1, 0 give 16 + 65536 =
                        // 65552.
                        storedCrc = buf1[0] + buf1[1] * 256u + buf1[2] * 65536u + buf1[3] * 16777216u;
                        datas.Position = nHeadPos; // return to header position
                    }

                    // A wrong key gives different plaintext and so, in general, a different sum;
                    // the check runs only after every file is in the temp folder, which the catch
                    // below removes on failure.
                    if (storedCrc != crc)
                    {
                        throw new PackerException(StringDecoder.Decode(1657587506), mypackfile); // CRC check
                    }

                    // Clears any repeated overwrite choice left from an earlier unpack.
                    sameopt = DialogResult.None;
                    // A non-empty result is an error message from the move step, still returned
                    // after the temp folder is removed.
                    result = MoveUnpackedFiles(tmp, dstdir); // copy tmp file to dstdir

                    try
                    {
                        Directory.Delete(tmp, true); // Delete the tmp dir
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    reader.Dispose();
                }
            }
            catch (Exception ex)
            {
                // On any failure the progress window is closed, the temp folder removed, and the
                // exception message returned instead of thrown.
                subWindow.allowClose = true;
                subWindow.Close();
                try
                {
                    Directory.Delete(tmp, true);
                }
                catch
                {
                }

                return ex.Message;
            }

            subWindow.allowClose = true;
            subWindow.Close();
            return result;
        }

        /* string ScrambleText(string password)
		 * Scrambles a text and keeps one character per byte.
		 */
        internal static string ScrambleText(string password)
        {
            // The key depends on AppContext.ViewMode, so the same text scrambles differently in
            // view mode 1.
            string defencode = StringDecoder.Decode(1657587490);
            if (AppContext.ViewMode == 1)
            {
                defencode = StringDecoder.Decode(1657587470);
            }

            for (int n = 0; n < password.Length; n++)
            {
                // Each char is cast to one byte, keeping only its low 8 bits; the text must fit
                // the 65536-byte buffer.
                buf1[n] = (byte)password[n];
            }

            // checksumInput is true, so this also adds the text's bytes to the shared crc.
            Crypt(password.Length, defencode, true);
            string result = string.Empty;
            for (int n = 0; n < password.Length; n++)
            {
                // Each ciphered byte is formatted and only one character is kept: the second when
                // the formatted text has two or more, else the first, giving one output character
                // per input character.
                string results = string.Format(StringDecoder.Decode(1657587706), (object)Convert.ToInt32(buf2[n]));
                if (results.Length > 1)
                {
                    result += results[1].ToString();
                }
                else
                {
                    result += results[0].ToString();
                }
            }
            
            return result;
        }

        /* string ToHexString(string password)
		 * Encrypts a text with the default key and returns it as a hex string.
		 */
        internal static string ToHexString(string password)
        {
            for (int n = 0; n < password.Length; n++)
            {
                buf1[n] = (byte)password[n];
            }

            // Ciphers with the default key; since the cipher XORs with a key-derived stream,
            // FromHexString running the same call restores the bytes.
            Crypt(password.Length, defaultkey, true);
            string result = string.Empty;
            for (int n = 0; n < password.Length; n++)
            {
                string results = string.Format(StringDecoder.Decode(1657587706), (object)Convert.ToInt32(buf2[n]));
                // Pieces shorter than two characters get a prefix so FromHexString can read the
                // output back two characters per byte.
                if (results.Length < 2)
                {
                    results = StringDecoder.Decode(1657587694) + results;
                }

                result += results;
            }

            return result;
        }

        /* string FromHexString(string decstring)
		 * Decrypts a hex string made by ToHexString.
		 */
        internal static string FromHexString(string decstring)
        {
            string result = string.Empty;
            try
            {
                // Reads two characters per byte as base 16; an odd trailing character is ignored,
                // so "41F" yields one byte, 65.
                for (int n = 0; n < decstring.Length / 2; n++)
                {
                    buf1[n] = (byte)Convert.ToInt32(decstring.Substring(n * 2, 2), 16);
                }

                // This also adds the ciphered input bytes to crc.
                Crypt(decstring.Length / 2, defaultkey, true);
                for (int n = 0; n < decstring.Length / 2; n++)
                {
                    // Bytes map back to chars 0 to 255, so characters above 255 in the original
                    // text do not round-trip.
                    result += ((char)buf2[n]).ToString();
                }
            }
            catch
            {
                // A piece that is not valid base 16 throws, and a fixed decoded string is returned
                // instead.
                result = StringDecoder.Decode(1657597162);
            }

            return result;
        }

        /* Crypt(int length, string key, bool checksumInput = false)
		 * Encrypt or decrypt data; if key is empty, copy buf1 directly to buf2.
		 */
        private static void Crypt(int length, string key, bool checksumInput = false)
        {
            // An empty key copies length bytes from buf1 to buf2 unchanged and leaves crc
            // untouched.
            if (string.IsNullOrEmpty(key))
            {
                for (int n = 0; n < length; n++)
                {
                    buf2[n] = buf1[n];
                }

                return;
            }

            byte temp;
            // Initialize box
            int keylen = key.Length;
            int n1 = 0;
            int n2 = 0;
            // Starts from the identity permutation every call, so each call restarts the same
            // keystream for the same key.
            for (n2 = 0; n2 <= 255; n2++)
            {
                box[n2] = (byte)n2;
            }

            n2 = 0;
            for (; n2 <= 255; n2++)
            {
                // Key schedule: key chars act as numbers, cycling through the key; with key "ab"
                // at n2 = 0, n1 = (0 + 0 + 97) % 256 = 97, so box[0] and box[97] swap.
                n1 = (n1 + box[n2] + key[n2 % keylen]) % 256;
                temp = box[n2];
                box[n2] = box[n1];
                box[n1] = temp;
            }

            // Encrypt or decrypt data
            n2 = 0;
            n1 = 0;
            for (int index = 0; index < length; index++)
            {
                // n2 steps 1, 2, ... 255, 0, so the first byte uses box[1].
                n2 += 1;
                if (n2 > 255)
                {
                    n2 = 0;
                }

                n1 = (n1 + box[n2]) % 256;
                temp = box[n2];
                box[n2] = box[n1];
                box[n1] = temp;
                // The sum of the two swapped entries picks the keystream byte box[temp]; entries
                // 200 and 100 give index 44.
                temp = (byte)((box[n2] + box[n1]) % 256);
                // Encrypting (true) sums the plaintext input and decrypting (false) sums the
                // plaintext output, so Pack and Unpack add the same bytes; plaintext 10 and 20 add
                // 30 either way.
                if (checksumInput)
                {
                    crc += buf1[index];
                }

                // XOR makes the same call both encrypt and decrypt.
                buf2[index] = (byte)(box[temp] ^ buf1[index]); // encrypt or decrypt
                if (!checksumInput)
                {
                    crc += buf2[index];
                }
            }
        }

        /* string MoveUnpackedFiles(string srcdir, string dest)
		 * Automatically handle file overwrite after unpack.
		 */
        private static string MoveUnpackedFiles(string srcdir, string dest)
        {
            string result;
            // Cleared when deleting an existing file fails, so that file is skipped; reset after
            // each file.
            bool cansysdel = true; // permitted to edit the original file
            try
            {
                // Lists files in all subfolders, so each one is placed by its path relative to
                // srcdir.
                string[] files = Directory.GetFiles(srcdir, StringDecoder.Decode(1657587340), SearchOption.AllDirectories);
                checked
                {
                    foreach (string fileName in files)
                    {
                        string destFileName; // the name of the file to be overwritten
                        if (Directory.Exists(fileName))
                        {
                            // is a directory
                            dest += Path.DirectorySeparatorChar +
                                    fileName.Substring(srcdir.Length).Trim(Path.DirectorySeparatorChar);
                            result = MoveUnpackedFiles(fileName, dest); // call recursion
                            if (string.IsNullOrEmpty(result))
                            {
                                continue;
                            }

                            return result;
                        }

                        // is a file
                        destFileName =
                            dest + Path.DirectorySeparatorChar +
                            fileName.Substring(srcdir.Length).Trim(Path.DirectorySeparatorChar); // dest file name

                        // createdirectory if dest folder not exist
                        if (!Directory.Exists(Path.GetDirectoryName(destFileName)))
                        {
                            // With srcdir T, file T\sub\a.txt and dest D, the target is
                            // D\sub\a.txt, and D\sub is created first if missing.
                            Directory.CreateDirectory(Path.GetDirectoryName(destFileName));
                        }

                        if (File.Exists(destFileName)) // destination file already exists
                        {
                            // The prompt appears only while no repeated choice is stored, and it
                            // shows both file sizes.
                            if (sameopt == DialogResult.None)
                            {
                                form.checkBoxSameAction.Checked = false;
                                form.textBoxExitsFileName.Text = destFileName;
                                form.labelExitedFileSize.Text = GetFileSize(destFileName).ToString(AppContext.GetInstance().NumberCulture.NumberFormat) +
                                                                AppContext.GetInstance().GetString(StringDecoder.Decode(1657587686));
                                form.labelCompressedFileSize.Text = GetFileSize(fileName) + AppContext.GetInstance().GetString(StringDecoder.Decode(1657587686));
                                useropt = form.ShowDialog();
                                // Checking the box stores the answer in sameopt, so later
                                // conflicts in this unpack reuse it without a prompt.
                                if (form.checkBoxSameAction.Checked)
                                {
                                    // apply the same choice to all remaining files
                                    sameopt = useropt;
                                }
                            }
                            else
                            {
                                useropt = sameopt;
                            }

                            // Yes deletes the existing file so the new one can be moved in; any
                            // other answer except Cancel leaves the extracted file in the temp
                            // folder, which Unpack deletes.
                            if (useropt == DialogResult.Yes) // remove
                            {
                                try
                                {
                                    File.Delete(destFileName);
                                }
                                catch (IOException ex)
                                {
                                    MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657587674)) + Environment.NewLine + destFileName, AppContext.GetInstance().GetString(StringDecoder.Decode(1657595803)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                    // The move below is then skipped for this file.
                                    cansysdel = false; // CanSysDelete
                                }
                            }
                            else if (useropt == DialogResult.Cancel) // cancel uncompressing
                            {
                                // Cancel stops the remaining moves; files already moved stay at
                                // the destination, and the exception becomes the returned message.
                                throw new PackerException(StringDecoder.Decode(1657587549), string.Empty);
                            }
                        }
                        else
                        {
                            // if doesn't exit, then move.
                            useropt = DialogResult.Yes;
                        }

                        // File.Move fails if the target exists, so it runs only after a successful
                        // delete or when no file was there.
                        if (useropt == DialogResult.Yes && cansysdel) // move uncompressed file
                        {
                            File.Move(fileName, destFileName);
                        }

                        cansysdel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error ends the walk and returns its message; an empty string means every
                // file was handled.
                return ex.Message;
            }

            return string.Empty;
        }

        /* string ToUpperSafe(string key)
		 * Converts a string to uppercase.
		 */
        internal static string ToUpperSafe(string key)
        {
            // Null or empty gives an empty string, so callers can compare without a null check.
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            // Uses the current culture, so results can differ between cultures.
            return key.ToUpper(CultureInfo.CurrentCulture);
        }

        /* void PackFiles(string[] srcfiles, string srcdir, BinaryWriter writer, FileStream datawriter, string strKey)
		 * Packaging function
		 */
        private static void PackFiles(string[] srcfiles, string srcdir, BinaryWriter writer, FileStream datawriter,
            string strKey)
        {
            foreach (string srcfile in srcfiles)
            {
                // first, sift directory
                if (Directory.Exists(srcfile))
                {
                    PackFiles(Directory.GetFiles(srcfile, StringDecoder.Decode(1657587340), SearchOption.AllDirectories), srcdir, writer, datawriter, strKey);
                    continue;
                }

                string destfile = srcfile;
                // Directory is removed from Filename text only.
                if (ToUpperSafe(destfile).StartsWith(ToUpperSafe(srcdir)))
                {
                    destfile = destfile.Substring(srcdir.Length).Trim(Path.DirectorySeparatorChar);
                }

                // The size is taken before reading, and Unpack uses it to know how many body bytes
                // belong to this name.
                writer.Write(GetFileSize(srcfile)); // file size in byte
                writer.Write(destfile); // record file name without path name
                // Appends this file's ciphered bytes right after the previous file's, in the same
                // order as the header entries.
                PackFile(datawriter, srcfile, strKey); // write file contents
            }
        }

        /// <summary>
        /// Length in bytes of the named file, read through FileInfo.
        /// </summary>
        private static long GetFileSize(string filename)
        {
            FileInfo tmp = new FileInfo(filename);
            return tmp.Length;
        }

        /// <summary>
        /// Copies a file into datawriter in 65536-byte chunks, ciphering each with strKey and
        /// adding its plaintext to crc unless the key is empty.
        /// </summary>
        private static void PackFile(FileStream datawriter, string fileName, string strKey)
        {
            int mycount;
            // 64 KB buffer
            using (FileStream datareader = new FileStream(fileName, FileMode.Open))
            {
                do
                {
                    // A short read ends the loop; a file whose size is a multiple of 65536 takes
                    // one extra read of 0 bytes, which writes nothing.
                    mycount = datareader.Read(buf1, 0, 65536);
                    Crypt(mycount, strKey, true);
                    datawriter.Write(buf2, 0, mycount);
                } while (mycount == 65536);
            }
        }
    }
}
