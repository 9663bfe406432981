namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// An English message in the current language (an LMC phrase), with {0}... filled from the
    /// given values; it stands wherever the message text is expected.
    /// </summary>
    public class Translate
    {
        private readonly string text;

        public Translate(string phrase) : this(phrase, null)
        {
        }

        public Translate(string phrase, string[] values)
        {
            string translated = LMC.Phrase[phrase];
            text = values == null ? translated : string.Format(translated, values);
        }

        public static implicit operator string(Translate translate)
        {
            return translate == null ? null : translate.text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>A name/value row of a grid (schedule parameters): Param and Value.</summary>
    public class Key<TParam, TValue>
    {
        public Key(TParam param, TValue value)
        {
            Param = param;
            Value = value;
        }

        public TParam Param { get; set; }
        public TValue Value { get; set; }
    }
}
