/*
 * Applies a form's localized resources for a culture. A ComponentResourceManager over formType
 * sets the form's own properties from its "$this" entries, then walks every control by Name
 * recursively, and for each ToolStrip every item and drop-down item recursively. Anything whose
 * Name has no resource entry keeps its current values.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ZENTANIX.Pol.Internal
{
    /// <summary>
    /// Applies a form's resources of a language to the form, its controls and the items of its
    /// menus and tool strips.
    /// </summary>
    public static class ChangLanguage
    {
        public static void SetLang(string lang, Form form, Type formType)
        {
            // An unknown culture name makes this constructor throw before anything is changed.
            CultureInfo culture = new CultureInfo(lang);
            ComponentResourceManager res = new ComponentResourceManager(formType);
            res.ApplyResources(form, "$this", culture);
            ApplyControls(res, form.Controls, culture);
        }

        private static void ApplyControls(ComponentResourceManager res, Control.ControlCollection controls, CultureInfo culture)
        {
            foreach (Control c in controls)
            {
                res.ApplyResources(c, c.Name, culture);
                ToolStrip strip = c as ToolStrip;
                if (strip != null)
                {
                    ApplyItems(res, strip.Items, culture);
                }
                // Child controls are walked after the ToolStrip check, so strips nested inside
                // containers are reached too.
                ApplyControls(res, c.Controls, culture);
            }
        }

        private static void ApplyItems(ComponentResourceManager res, ToolStripItemCollection items, CultureInfo culture)
        {
            foreach (ToolStripItem item in items)
            {
                res.ApplyResources(item, item.Name, culture);
                ToolStripDropDownItem drop = item as ToolStripDropDownItem;
                if (drop != null)
                {
                    // Recursing into DropDownItems covers submenus at any depth.
                    ApplyItems(res, drop.DropDownItems, culture);
                }
            }
        }
    }
}
