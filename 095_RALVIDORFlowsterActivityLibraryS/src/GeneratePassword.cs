/*
 * Builds a random password from the character classes a workflow author switches on, then returns
 * it both as plain text and as the result of an encryption helper. Execute reads nine string
 * toggles into a Boolean array and copies it to a working array. A loop then walks the classes in
 * a fixed priority order. Each pass appends one random-length run from the first class still
 * pending and clears that class. When every pending class is used up before the length is reached,
 * the working array is refilled from the original selection. The finished characters are shuffled
 * so that runs of one class do not stay together, and a nested Random subclass supplies every draw
 * from a cryptographic generator.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;


namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    /// <summary>
    /// A workflow activity that takes nine on/off character-class switches plus a length, and
    /// writes a generated password and an encrypted copy to two output arguments.
    /// </summary>
    [CustomDescription("Generates a random password by selected criterias")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Generate Password"), Designer(typeof(CreateRandomStringDesigner))]
    public sealed class GeneratePassword : RALVIDORActivityBase
    {

        #region Constants

        /// <summary>
        /// These are indexes into the nine-slot option arrays in Execute. Their order is also the
        /// order in which the if/else chain serves the classes, so upper case is always tried
        /// before lower case, and so on down to high ANSI.
        /// </summary>
        private const int UPPERCASE = 0;
        private const int LOWERCASE = 1;
        private const int DIGITS = 2;
        private const int MINUS = 3;
        private const int UNDERLINE = 4;
        private const int SPACE = 5;
        private const int SPECIAL = 6;
        private const int BRACKETS = 7;
        private const int HIGH_ANSI = 8;

        #endregion

        public GeneratePassword()
            : base()
        {
            // Every class starts switched off. A toggle turns on only when its text equals the
            // True text of the editor enum exactly, so a new instance with no edits fails with "No
            // criteria selected".
            this.Brackets = "false";
            this.UpperCase = "false";
            this.LowerCase = "false";
            this.Digits = "false";
            this.Minus = "false";
            this.Underline = "false";
            this.Space = "false";
            this.Special = "false";
            this.HighANSICharacters = "false";
            // Execute rejects any value below one, so this default of 20 is what keeps an unedited
            // activity valid.
            this.PasswordLength = 20;
        }

        #region Properties

        #region Input

        /// <summary>
        /// Each of the nine toggles is a string rather than a Boolean. Any text other than the
        /// exact True text, including null, leaves that class off.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Upper Case")]
        [Description("Choose if the password will have upper case characters e.g. A, B, C, ...")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> UpperCase { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Lower Case")]
        [Description("Choose if the password will have lower case characters e.g. a, b ,c ,...")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> LowerCase { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Digits")]
        [Description("Choose if the password will have digits e.g.0, 1, 2, ...")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> Digits { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Minus")]
        [Description("Choose if the password will have minus characters e.g.-")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> Minus { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Underline")]
        [Description("Choose if the password will have underline characters e.g. _")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> Underline { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Space")]
        [Description("Choose if the password will have space characters e.g.' '")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> Space { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Special")]
        [Description("Choose if the password will have special characters e.g. !, $, %, &,...")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> Special { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Brackets")]
        [Description("Choose if the password will have brackets e.g. [, ], {, }, (, ), <, >")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> Brackets { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("High ANSI Characters")]
        [Description("Choose if password will contain high ANSI characters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> HighANSICharacters { get; set; }


        /// <summary>
        /// This sets the exact number of characters produced. The loop only appends a run when it
        /// still fits in the remaining count, so the output length matches this value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Password Length")]
        [Description("Enter the length of the password. Default value:20")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> PasswordLength { get; set; }

        #endregion

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the generated password")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        /// <summary>
        /// This holds the plain password after it has gone through Encrypt.TripleDES with a key
        /// that Globals supplies. The same run writes it alongside Output.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Encrypted Password")]
        [Description("Outputs the encrypted generated password")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> EncryptedPassword { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Errors are caught at the bottom of this method. They stop the workflow only when
        /// StopOnError is Yes. Otherwise the outputs are left unset and only a tracking entry
        /// records the failure.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns before any argument is read, so neither output is
            // assigned.
            if (Enabled == YesNoEditor.YesNo.No.ToString())
                return;
            try
            {
                Int32 pLength = PasswordLength.Get(context);
                if (pLength <= 0)
                    throw new Exception("Please set a number greater than zero");

                String password = "";
                // Each slot is filled by an exact string comparison against the True text, indexed
                // by the constants above. This array is never changed afterwards and is used to
                // refill the working copy.
                Boolean[] base_options = new Boolean[9];
                base_options[UPPERCASE] = UpperCase.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                base_options[LOWERCASE] = LowerCase.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                base_options[DIGITS] = Digits.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                base_options[MINUS] = Minus.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                base_options[UNDERLINE] = Underline.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                base_options[SPACE] = Space.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                base_options[SPECIAL] = Special.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                base_options[BRACKETS] = Brackets.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                base_options[HIGH_ANSI] = HighANSICharacters.Get(context) == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                Boolean[] options = new Boolean[9];
                // The working copy is the one the loop consumes by clearing flags. The clone keeps
                // base_options intact for the refill step.
                options = (Boolean[])base_options.Clone();
                if (base_options.Count(a => a) == 0)
                    throw new Exception("No criteria selected");

                // count is the number of characters still owed. It only falls by whole runs that
                // fit, so it reaches exactly zero and never goes negative.
                Int32 count = pLength;
                Random r = new CryptoRandom();
                do
                {
                    // Next has an exclusive upper bound, so take falls in 1..pLength-1. When
                    // pLength is 1, Next(1,1) returns 1. The bound only shapes how long each run
                    // may be.
                    Int32 take = r.Next(1, pLength);
                    // Only one branch runs per pass: the first class still flagged. With upper
                    // case and digits selected, the order is always an upper-case run, then a
                    // digit run, then a refill and upper case again.
                    if (options[UPPERCASE])
                    {
                        // The run length falls in 1..take-1, or is 1 when take is 1. Example:
                        // pLength 20, take 8, length 5 gives five letters, count drops from 20 to
                        // 15, and upper case is cleared.
                        Int32 length = r.Next(1, take);
                        // When the run would overshoot, nothing is appended and the flag stays
                        // set. The next pass draws a new take and length for the same class until
                        // one fits.
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += Convert.ToChar(r.Next(65, 91));
                            count -= length;
                            options[UPPERCASE] = false;
                        }
                    }
                    else if (options[LOWERCASE])
                    {
                        Int32 length = r.Next(1, take);
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += Convert.ToChar(r.Next(97, 123));
                            count -= length;
                            options[LOWERCASE] = false;
                        }
                    }
                    else if (options[DIGITS])
                    {
                        Int32 length = r.Next(1, take);
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += Convert.ToChar(r.Next(48, 58));
                            count -= length;
                            options[DIGITS] = false;
                        }
                    }
                    else if (options[MINUS])
                    {
                        Int32 length = r.Next(1, take);
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += "-";
                            count -= length;
                            options[MINUS] = false;
                        }
                    }
                    else if (options[UNDERLINE])
                    {
                        Int32 length = r.Next(1, take);
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += "_";
                            count -= length;
                            options[UNDERLINE] = false;
                        }
                    }
                    else if (options[SPACE])
                    {
                        Int32 length = r.Next(1, take);
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += " ";
                            count -= length;
                            options[SPACE] = false;
                        }
                    }
                    else if (options[SPECIAL])
                    {
                        // Characters are picked uniformly by index from this eight-character set.
                        // Next(0, Length) covers every position.
                        String specialchars = "!?@&%*#~";
                        Int32 length = r.Next(1, take);
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += specialchars[r.Next(0, specialchars.Length)];
                            count -= length;
                            options[SPECIAL] = false;
                        }
                    }
                    else if (options[BRACKETS])
                    {
                        String brackets = "[]{}()<>";
                        Int32 length = r.Next(1, take);
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += brackets[r.Next(0, brackets.Length)];
                            count -= length;
                            options[BRACKETS] = false;
                        }
                    }
                    else if (options[HIGH_ANSI])
                    {
                        Int32 length = r.Next(1, take);
                        if (count >= length)
                        {
                            for (Int32 i = 0; i < length; i++)
                                password += Convert.ToChar(r.Next(128, 256));
                            count -= length;
                            options[HIGH_ANSI] = false;
                        }
                    }

                    if (count > 0)
                    {
                        // Refilling only when every flag is clear means each selected class gets
                        // one run before any class repeats. Skipping this step would leave the
                        // loop with no branch to take while count stays above zero.
                        if (options.Count(a => a) == 0)
                        {
                            options = new Boolean[9];
                            base_options.CopyTo(options, 0);
                        }
                    }
                }
                while (count > 0);

                // Sorting by a fresh Guid per character shuffles the order, so the class runs
                // built above are spread through the result.
                password = new String(password.OrderBy(a => Guid.NewGuid()).ToArray());
                Output.Set(context, password);
                // The encrypted copy is computed from the shuffled password, so it matches Output
                // exactly.
                EncryptedPassword.Set(context, Encrypt.TripleDES(password, Globals.GetString(Globals.lsb)));
                if (TrackOutputs == YesNoEditor.YesNo.No.ToString())
                    TrackData("", "A password was generated with the length:" + password.Length.ToString(), context);
            }
            catch (Exception Err)
            {
                // The inner exception's full ToString, including its stack text, is added when
                // present. A new Exception with this combined message is thrown only when
                // StopOnError is Yes.
                String message = "An error has occurred. The error is \"" + Err.Message.ToString() + "\"";
                if (Err.InnerException != null && Err.InnerException.ToString().Length > 0) message += "\nAdditional error info: \"" + Err.InnerException.ToString() + "\"";
                TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(message);
            }
        }

        /// <summary>
        /// Overriding Sample makes the Next(min, max) calls in Execute draw from the cryptographic
        /// generator instead of the default seeded sequence.
        /// </summary>
        private sealed class CryptoRandom : Random
        {
            private readonly System.Security.Cryptography.RandomNumberGenerator generator = System.Security.Cryptography.RandomNumberGenerator.Create();

            protected override Double Sample()
            {
                Byte[] bytes = new Byte[8];
                generator.GetBytes(bytes);
                // Shifting 64 random bits right by 11 keeps 53 bits, the precision of a double's
                // mantissa. Dividing by 2^53 then gives a value in [0, 1). The maximum, 2^53-1
                // divided by 2^53, stays below one.
                return (BitConverter.ToUInt64(bytes, 0) >> 11) / (Double)(1UL << 53);
            }
        }
    }
}
