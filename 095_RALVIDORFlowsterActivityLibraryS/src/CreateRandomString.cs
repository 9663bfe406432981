/*
 * Builds a random string of a requested length from fixed character pools, using a shared
 * cryptographic generator. Execute reads Complexity. The Mixed setting picks a pool at random for
 * every character, while any other setting is parsed as an enum member whose numeric value selects
 * one pool. NextRandom supplies every index through rejection sampling, so each index in its range
 * is equally likely. The result goes to OutputString; errors are tracked, and they are rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Security.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    /// <summary>
    /// CreateRandomString activity.
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Create Random String")]
    [CustomDescription("Creates a random string with various levels of complexity")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateRandomStringDesigner))]
    public sealed class CreateRandomString : RALVIDORActivityBase
    {
        /// <summary>
        /// Static, so one generator instance is shared by all activity instances and all
        /// executions.
        /// </summary>
        private static readonly RandomNumberGenerator randomGenerator = RandomNumberGenerator.Create();

        //Character pools, the activity is set on UI properties with enum using for richer display and only Complexity is retrieved for its value
        private string[] characterPools = {
            "abcdefghijklmnopqrstuvwxyz",
            "ABCDEFGHIJKLMNOPQRSTUVWXYZ",
            "0123456789",
            "!@#$%^&*+-*/<>?|`~_,.;\':[]{}()\'\""
        };

        public CreateRandomString()
        {
            // The Mixed member's name is the default, and it is the exact text Execute compares
            // against to choose the mixed path.
            Complexity = StringRandomStringComplexityEditor.Complexity.Mixed.ToString();
        }

        #region Input Parameters

        [RequiredArgument]
        [Browsable(true)]
        [Description("Length of the random string to be created")]
        [Category("Parameters")]
        [DisplayName("Length")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Length { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [Description("Complexity level of the random string to be created.")]
        [Category("Parameters")]
        [DisplayName("Complexity")]
        [Editor(typeof(StringRandomStringComplexityEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Complexity { get; set; }

        #endregion Input Parameters

        #region Output Read-Only Properties

        [Browsable(true)]
        [Description("Output String")]
        [Category("Read-Only Output")]
        [DisplayName("Random string")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputString { get; set; }

        #endregion Output Read-Only Properties

        #region Helpers

        /// <summary>
        /// Returns a uniformly distributed random index in the range [0, max)
        /// </summary>
        private static int NextRandom(int max)
        {
            var bytes = new byte[4];
            // limit is the largest multiple of max that fits in a uint, and accepting only draws
            // below it keeps each remainder equally common. For max = 10, uint.MaxValue % 10 is 5,
            // so limit is 4294967290, and the six values from there up to uint.MaxValue are drawn
            // again. max must be positive, since zero would divide by zero.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
            uint value;
            do
            {
                randomGenerator.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            } while(value >= limit);
            // The cast stays within int range because the remainder is below max, which is itself
            // an int.
            return (int)(value % (uint)max);
        }

        #endregion Helpers

        #region Activity Execute Event

        protected override void Execute(NativeActivityContext context)
        {
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string result = "";

                    //On the last option of All, the loop retrieves one character from a random pool as long as desired is the length
                    if(Complexity.Get(context) == StringRandomStringComplexityEditor.Complexity.Mixed.ToString())
                    {
                        // Length is read again on each pass, and a Length of zero or less leaves
                        // result empty.
                        for(int i = 0; i < Length.Get(context); i++)
                        {
                            // Choosing the pool first gives each pool a quarter of the draws
                            // regardless of its size. A given digit therefore appears with chance
                            // 1/4 × 1/10 per position, while a given lowercase letter appears with
                            // chance 1/4 × 1/26.
                            var poolPos = NextRandom(characterPools.Length);
                            var iPos = NextRandom(characterPools[poolPos].Length);
                            result = result + characterPools[poolPos][iPos];
                        }
                    }
                    else
                    {
                        //On any other option, the enum value has to be converted to a string for using with the gets method and the char loop is retrieved based on the selected pool
                        int poolId = (int)(StringRandomStringComplexityEditor.Complexity)Enum.Parse(typeof(StringRandomStringComplexityEditor.Complexity), Complexity.Get(context));
                        // The parsed member's numeric value indexes characterPools directly, so
                        // the order of the pools has to match the enum's values. An unknown name
                        // makes Enum.Parse throw, and a value outside 0 to 3 makes the pool lookup
                        // throw; both are caught below.
                        for(int i = 0; i < Length.Get(context); i++)
                        {
                            var iPos = NextRandom(characterPools[poolId].Length);
                            result = result + characterPools[poolId][iPos];
                        }
                    }

                    // OutputString is set only after the whole string is built, so a failure
                    // inside the loops leaves it unset.
                    OutputString.Set(context, result);

                    if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Random string", result, context);
                    }
                }
                catch(Exception ex)
                {
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if(ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    if(StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion Activity Execute Event
    }
}
