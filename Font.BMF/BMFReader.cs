/*
 * Loads a bitmap-font description made of text lines of space-separated key=value pairs, and uses
 * it to measure strings. The constructor reads the file line by line and passes each line, by its
 * first token, to one reader method. These methods fill fields that later lines depend on: the
 * common line sets scaleH, which char lines use to flip y; the chars line allocates the glyph
 * table that char lines fill; and the kernings line allocates the pair array that kerning lines
 * fill in order. StringWidth takes the widest line from LineWidth, which sums glyph advances,
 * kerning and padding. StringHeight multiplies the line count by the line height.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Font.BMF
{
        /// <summary>
        /// Glyph metrics filled by ReadChar. y is stored as scaleH minus the file value and yoffset
        /// with its sign flipped. A code that no char line lists keeps all zeros, so it adds
        /// nothing to measured widths.
        /// </summary>
        public class BMFChar
	{
                public Int16 x;
                public Int16 y;
                public Int16 width;
                public Int16 height;
                public Int16 xoffset;
                public Int16 yoffset;
                public Int16 xadvance;
                public Int16 page;
	};

        /// <summary>
        /// One kerning pair: first and second hold character codes, and amount is what
        /// GetKerningSpace returns for that ordered pair.
        /// </summary>
        class BMFKerning
	{
                public Int16 first;
                public Int16 second;
                public Int16 amount;
	};
	
        public class BMFont
	{
                /// <summary>
                /// Texture width from the common line's scaleW key, 0 until that line is read.
                /// </summary>
                public int ScaleW {
                        get { return this.scaleW; }
                }
                /// <summary>
                /// Texture height from the common line. ReadChar also uses it to flip each glyph's
                /// y.
                /// </summary>
                public int ScaleH {
                        get { return this.scaleH; }
                }                
		
                /// <summary>
                /// The path given to the constructor, kept as passed.
                /// </summary>
                public string FileName {
                        get { return this.filename; }
                }                
                
                string filename;

                /// <summary>
                /// Vertical step per text line, which StringHeight multiplies by the line count.
                /// </summary>
                int lineHeight;
                public int LineHeight {
                        get { return this.lineHeight; }
                }

                int baseLine;
                public int BaseLine {
                        get { return this.baseLine; }
                }

                int scaleW;

                int scaleH;

                int numPages;

                /// <summary>
                /// Texture file names in the order their page lines appear, with double quotes
                /// removed.
                /// </summary>
                List<string> pages = new List<string>();
                public List<string> Pages {
                        get { return this.pages; }
                }        

                /// <summary>
                /// Parsed from the info line's size key with float.Parse, which follows the current
                /// culture's number format.
                /// </summary>
                float originalPointSize;
                public float OriginalPointSize {
                        get { return this.originalPointSize; }
                }

                int numChars;

                int numKernings;

                /// <summary>
                /// Glyph table indexed directly by character code. It stays null until a chars line
                /// is read.
                /// </summary>
                public BMFChar[] chars;
                /// <summary>
                /// Sized by the count on the kernings line. kersor is the next slot ReadKerning
                /// fills.
                /// </summary>
                BMFKerning[] kernings;
                int kersor;

                /// <summary>
                /// Of the info line, only size is read. A token without '=' keeps val null and
                /// matches no key, so it is skipped.
                /// </summary>
                void ReadInfo (string line)
                {
                        // Splitting on single spaces turns runs of spaces into empty tokens. These
                        // match no key and are ignored, and every reader method behaves the same
                        // way.
                        string[] tokens = line.Split (' ');
                        foreach (string t in tokens) {
                                string tok = t;
                                string val = null;
                                if (tok.Contains ("=")) {
                                        string[] tokVal = tok.Split ('=');
                                        tok = tokVal [0];
                                        val = tokVal [1];
                                }
                                if (tok == "size") {
                                        this.originalPointSize = float.Parse (val);
                                }
                        }
                }

                /// <summary>
                /// Must come before any char line, because ReadChar flips y against scaleH as it
                /// stands at that moment. If it comes later, scaleH is still 0, and a file y of 10
                /// is stored as -10.
                /// </summary>
                void ReadCommon (string line)
                {
                        string[] tokens = line.Split (' ');
                        foreach (string t in tokens) {
                                string tok = t;
                                string val = null;
                                if (tok.Contains("=")) {
                                        string[] tokVal = tok.Split ('=');
                                        tok = tokVal[0];
                                        val = tokVal[1];
                                }
                                switch (tok) {
                                        case "lineHeight":
                                                        this.lineHeight = int.Parse (val);
                                                        break;
                                        case "base":
                                                        this.baseLine = int.Parse (val);
                                                        break;
                                        case "scaleW":
                                                        this.scaleW = int.Parse (val);
                                                        break;
                                        case "scaleH":
                                                        this.scaleH = int.Parse (val);
                                                        break;
                                        case "pages":
                                                        this.numPages = int.Parse (val);
                                                        break;
                                }                                
                        }
                }

                /// <summary>
                /// Adds one entry to Pages for each file key. For example, file="a.png" becomes
                /// a.png after the quotes are removed.
                /// </summary>
                void ReadPage (string line)
                {
                        string[] tokens = line.Split (' ');
                        foreach (string t in tokens) {
                                string tok = t;
                                string val = null;
                                if (tok.Contains ("=")) {
                                        string[] tokVal = tok.Split ('=');
                                        tok = tokVal [0];
                                        val = tokVal [1];
                                }
                                switch (tok) {
                                        case "id":
                                                        int.Parse (val);
                                                        break;
                                        case "file":
                                                        val = val.Replace ("\"", "");
                                                        this.pages.Add (val);
                                                        break;
                                }                                
                        }   
                }

                /// <summary>
                /// The count is stored, but the table is sized to 65536 slots no matter its value.
                /// </summary>
                void ReadChars (string line)
                {
                        string[] tokens = line.Split (' ');
                        foreach (string t in tokens) {
                                string tok = t;
                                string val = null;
                                if (tok.Contains ("=")) {
                                        string[] tokVal = tok.Split ('=');
                                        tok = tokVal [0];
                                        val = tokVal [1];
                                }
                                if (tok == "count") {
                                        this.numChars = int.Parse (val);
                                        // The table has a slot for every UTF-16 code, whatever
                                        // "count" says, and is indexed by character code.
                                        this.chars = new BMFChar[char.MaxValue + 1];
                                        // Each slot gets its own object, so a lookup by any char
                                        // code returns metrics and never null.
                                        for (int i = 0; i < this.chars.Length; ++i) {
                                                this.chars [i] = new BMFChar ();
                                        }
                                }
                        }
                }

                /// <summary>
                /// Writes each key into slot currID as it is met, so id must come before the other
                /// keys. Keys seen before id go to slot 0. A chars line must already have been
                /// read.
                /// </summary>
                void ReadChar (string line)
                {
                        string[] tokens = line.Split (' ');

                        int currID = 0;

                        for (int i = 0, l = tokens.Length; i < l; ++i) {
                                string tok = tokens [i];
                                string val = null;
                                if (tok.Contains ("=")) {
                                        string[] tokVal = tok.Split ('=');
                                        tok = tokVal[0];
                                        val = tokVal[1];
                                }
                                switch (tok) {
                                        case "id":
                                                currID = int.Parse (val);
                                                // A glyph beyond the UTF-16 range is never measured.
                                                if (currID >= this.chars.Length) { return; }
                                                break;
                                        case "x":
                                                this.chars [currID].x = Int16.Parse (val);
                                                break;
                                        case "y": 
                                                // Converts the glyph's top from a distance down from
                                                // the texture top into one up from the bottom. With
                                                // scaleH 256 and y=10, the stored value is 246.
                                                this.chars [currID].y = (Int16)(this.scaleH - Int16.Parse (val));
                                                break;
                                        case "width":
                                                this.chars [currID].width = Int16.Parse (val);
                                                break;
                                        case "height":
                                                this.chars [currID].height = Int16.Parse (val);
                                                break;
                                        case "xoffset":
                                                this.chars [currID].xoffset = Int16.Parse (val);
                                                break;
                                        case "yoffset":
                                                // Flips the offset's direction. A file yoffset of 3
                                                // is stored as -3.
                                                this.chars [currID].yoffset = (Int16)(-Int16.Parse(val));
                                                break;
                                        case "xadvance":
                                                this.chars [currID].xadvance = Int16.Parse (val);
                                                break;
                                        case "page":
                                                this.chars [currID].page = Int16.Parse (val);
                                                break;                                        
                                }
                        }
                }

                /// <summary>
                /// Each kernings line makes a new array and resets the cursor, so pairs from any
                /// earlier kernings line are dropped.
                /// </summary>
                void ReadKernings (string line)
                {
                        string[] tokens = line.Split (' ');
                        foreach (string t in tokens) {
                                string tok = t;
                                string val = null;
                                if (tok.Contains("=")) {
                                        string[] tokVal = tok.Split ('=');
                                        tok = tokVal[0];
                                        val = tokVal[1];
                                }
                                if (tok == "count") {
                                        this.numKernings = int.Parse (val);
                                        this.kernings = new BMFKerning[numKernings];
                                        this.kersor = 0;
                                        for (int i = 0; i < numKernings; ++i) {
                                                this.kernings [i] = new BMFKerning ();
                                        }
                                }
                        }
                }

                /// <summary>
                /// Fills the slot at kersor and then moves the cursor on. A kernings line must come
                /// first, and its count must be at least the number of kerning lines that follow.
                /// </summary>
                void ReadKerning (string line)
                {
                        string[] tokens = line.Split (' ');
                        BMFKerning kerning = this.kernings [kersor];
                        for(int i = 0, l = tokens.Length; i < l; ++i) {
                                string tok = tokens [i];
                                string val = null;
                                if (tok.Contains ("=")) {
                                        string[] tokVal = tok.Split ('=');
                                        tok = tokVal[0];
                                        val = tokVal[1];
                                }
                                switch (tok) {
                                        case "first":
                                                        kerning.first = Int16.Parse (val);
                                                        break;
                                        case "second":
                                                        kerning.second = Int16.Parse (val);
                                                        break;     
                                        case "amount":
                                                        kerning.amount = Int16.Parse (val);
                                                        break;     
                                }
                        }
                        this.kersor++;
                }

                /// <summary>
                /// The StreamReader is opened outside the try, so an error opening the file reaches
                /// the caller. An error while reading a line ends parsing quietly, and the font
                /// keeps whatever was parsed so far. The return inside using still disposes the
                /// reader.
                /// </summary>
                public BMFont (string filename)
                {
                    using (TextReader reader = new StreamReader(filename))
                    {
                        this.filename = filename;
                        for (; ; )
                        {
                            string line = null;
                            try
                            {
                                line = reader.ReadLine();
                                if (line == null) { return; }
                            }
                            catch (Exception)
                            {
                                return;
                            }

                            // Dispatches on the first token. Blank lines and unknown tags match no
                            // case and are skipped.
                            string[] sepLine = line.Split(' ');
                            switch (sepLine[0])
                            {
                                case "info":
                                    this.ReadInfo(line);
                                    break;
                                case "common":
                                    this.ReadCommon(line);
                                    break;
                                case "page":
                                    this.ReadPage(line);
                                    break;
                                case "chars":
                                    this.ReadChars(line);
                                    break;
                                case "char":
                                    this.ReadChar(line);
                                    break;
                                case "kernings":
                                    this.ReadKernings(line);
                                    break;
                                case "kerning":
                                    this.ReadKerning(line);
                                    break;
                            }
                        }
                    }
                }

                //调用这个
                public float StringWidth(float scalex, string text, float horizPad = 0){
                        // Null is measured as an empty string. That is one empty line, so the
                        // result is 0.
                        if (text == null){
                                text = "";
                        }
                        float width = 0;
                        // "\r\n" is one of the separators, so CRLF endings are removed whole. A
                        // lone "\r" stays in the line and is measured as glyph 13.
                        string[] sepLine = text.Split (new string[]{"\r\n","\n"}, StringSplitOptions.None);
                        foreach (string line in sepLine){
                                float w = this.LineWidth (line, horizPad);
                                if(w > width) { width = w; }
                        }
                        return width * scalex;
                }

                //调用这个
                public float StringHeight(float scaley, string text, float verticalPad = 0){
                        // Null becomes "". Split still returns one element, so even empty text
                        // measures one line high.
                        if (text == null){
                                text = "";
                        }
                        string[] sepLine = text.Split (new string[]{"\r\n","\n"}, StringSplitOptions.None);
                        // With lineHeight 32, verticalPad 2 and scaley 0.5, the text "a\nb" gives
                        // 2 * 34 * 0.5 = 34. A trailing newline adds one more empty line to the
                        // count.
                        return sepLine.Length * (this.lineHeight + verticalPad) * scaley;
                }

                /// <summary>
                /// Linear scan over all pairs, in file order. If a pair appears twice, the first
                /// entry wins. The result is 0 when no kernings line was read or the pair is
                /// absent. The char and Int16 values are compared as ints.
                /// </summary>
                public Int16 GetKerningSpace(char first, char second) {
                        if (this.kernings == null) {
                                return 0;
                        }
                        foreach (BMFKerning k in this.kernings) {
                                if (k.first == first && k.second == second) {
                                        return k.amount;
                                }
                        }
                        return 0;
                }

                /// <summary>
                /// Measures only up to the first space, newline or NUL, so a leading space gives 0.
                /// text must not be null.
                /// </summary>
                public float WordWidth(string text, float horizPad) {
                        float width = 0f;
                        float currX = 0f;
                        int currW = 0;
                        char[] chars = text.ToCharArray ();
                        for(int i = 0, l = chars.Length; i < l; ++i){
                                char currChar = chars [i];
                                if (currChar == '\n' || currChar == ' ' || currChar == '\0') { break; }
                                Int32 kern = 0;
                                // Kerning is looked up with the next char, unless that char ends
                                // the word or there is none. So the last glyph of a word is never
                                // kerned against what follows it.
                                if (i < l - 1) {
                                        char nextChar = chars [i + 1];
                                        switch (nextChar) {
                                        case '\0':
                                                break;
                                        case ' ':
                                                break;
                                        case '\n':
                                                break;
                                        default:
                                                kern = GetKerningSpace(currChar, nextChar);
                                                break;
                                        }
                                }

                                // Indexes by UTF-16 code. It needs a "chars" line to have been
                                // read, or chars is null.
                                BMFChar currBMFChar = this.chars [currChar];

                                // currX keeps the full step of the latest glyph, kerning and
                                // padding included, for the check after the loop.
                                currX = currBMFChar.xadvance + kern + horizPad;
                                currW = currBMFChar.width;
                                width += currX;
                        }
                        // If the last glyph's bitmap is wider than its step, the difference is
                        // added so the result covers its whole drawn width. For example, take
                        // advances 10 and 8, kerning -1 between them, pad 0 and a last glyph width
                        // of 11. The sum is 9 + 8 = 17, and 11 > 8 adds 3, giving 20.
                        if (currW > currX) {
                                width += (currW - currX);
                        }
                        return width;
                }

                /// <summary>
                /// Works like WordWidth, but spaces are measured as glyphs and can be kerned
                /// against their neighbours. Only a newline or NUL ends the measure. StringWidth
                /// calls it once per line and never passes null.
                /// </summary>
                public float LineWidth(string text, float horizPad){
                        float width = 0f;
                        float currX = 0f;
                        int currW = 0;
                        char[] chars = text.ToCharArray ();
                        for(int i = 0, l = chars.Length; i < l; ++i){
                                char currChar = chars [i];
                                // A NUL ends the measurement early, so characters after it add
                                // nothing.
                                if (currChar == '\n' || currChar == '\0') { break; }
                                Int32 kern = 0;
                                if (i < l - 1) {
                                        char nextChar = chars [i + 1];
                                        switch (nextChar) {
                                        case '\0':
                                                break;
                                        case '\n':
                                                break;
                                        default:
                                                kern = GetKerningSpace(currChar, nextChar);
                                                break;
                                        }
                                }

                                // Indexes the table by UTF-16 code, so a chars line must have been
                                // read. Codes that no char line listed add only kerning and
                                // padding.
                                BMFChar currBMFChar = this.chars [currChar];

                                currX = currBMFChar.xadvance + kern + horizPad;
                                currW = currBMFChar.width;
                                width += currX;
                        }
                        // Same end correction as in WordWidth. A trailing space usually has width
                        // 0, so no correction is added after it.
                        if (currW > currX) {
                                width += (currW - currX);
                        }
                        return width;
                }

        }
}
