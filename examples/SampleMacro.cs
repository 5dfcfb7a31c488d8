// Sample user macro for MacroRunner: replaces [macro] in the template with the key, its place
// among the keys and another key picked at random.
using PandoraBox;

public class SampleMacro : IPluginMacro
{
    public string Name { get { return "Sample"; } }
    public ushort Level { get { return 1; } }

    public string Execute(string template, PluginMacroArgs args)
    {
        var other = args.AllKeys[Rnd.Next(0, args.N - 1)].Name;
        var text = Lang.IsEng ? "{0} ({1} of {2}), see also {3}" : "{0} ({1} из {2}), см. также {3}";
        return template.Replace("[macro]", string.Format(text, args.Key, args.I + 1, args.N, other));
    }
}
