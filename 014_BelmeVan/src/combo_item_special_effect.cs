/*
 * Pairs display text with a text_special_effect; ToString returns only the text, so anything
 * showing the object through ToString shows just that text.
 */
using static Tabbles_decl;

namespace BelmeVan
{
    public class combo_item_special_effect
    {
        public string m_str;
        public text_special_effect m_text_special_effect;

        public combo_item_special_effect(string testo, text_special_effect eff)
        {
            m_str = testo;
            m_text_special_effect = eff;
        }

        public override string ToString()
        {
            return m_str;
        }
    }
}
