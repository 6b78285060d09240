/*
 * Validates an edit to one property of a sewer link or rain gage, chosen by the property tag, and
 * updates dependent values and the visibility and choices of rows in the property grid. ManageLink
 * returns 1 when the edit is accepted, 0 when the value cannot be used or needed rows are missing,
 * and -1 when geomCheck is on and the pipe does not fit the node depths. Some branches call
 * ManageLink again with another tag: a category change selects a section, and a selected section
 * refreshes the shape rows. mat maps material names to Manning coefficients, sez maps category
 * names to section lists, and cu supplies curve ids.
 */
using CADApplication;
using CADGeometry;
using PropertyGridEx;
using SwmmEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quatania.PaletteHyd
{
    public static class SewerPropertyManager
    {
        public static int ManageLink(CustomPropertyCollection item, SwmmLink.PROPERTY_TAGS tag, SwmmLink link, Dictionary<string,double> mat, List<TimeSerie> ts, List<SwmmEngine.Curve> cu, Dictionary<string, List<SewerSection>> sez, bool geomCheck)
        {
            // Changing either end's offset or the length recomputes the slope from the two invert
            // elevations. For example, an inlet node at 100 m with offset 0.2, an outlet node at
            // 99 m with offset 0.1 and a length of 50 m give (100.2 - 99.1) / 50 = 0.022.
            if (tag == SwmmLink.PROPERTY_TAGS.NODE_IN_CL || tag == SwmmLink.PROPERTY_TAGS.NODE_OUT_CL || tag == SwmmLink.PROPERTY_TAGS.LENGTH)
            {
                // A negative offset, or a length that is not positive, returns 0, and the slope is
                // left as it was.
                if (link.LINK.OffsetIN < 0 || link.LINK.OffsetOUT < 0 || link.LINK.Length <= 0)
                    return 0;
                double g1;
                if (geomCheck && link.XSECTION != null && double.TryParse(link.XSECTION.Geom1, out g1))
                {
                    // The pipe top, which is offset plus Geom1, must not rise above the node depth
                    // at either end. A link without a cross-section, or whose Geom1 is not a number
                    // (an irregular shape), skips the check.
                    if (link.OffsetIN + g1 > link.CDdata.NodeIN_Depth)
                        return -1;
                    if (link.OffsetOUT + g1 > link.CDdata.NodeOUT_Depth)
                        return -1;
                }

                double quotaIN = link.CDdata.NodeIN_Elev + link.LINK.OffsetIN;
                double quotaOUT = link.CDdata.NodeOUT_Elev + link.LINK.OffsetOUT;
                // Rounded to six decimals. The sign is kept, so an outlet higher than the inlet
                // gives a negative slope.
                link.Slope = Math.Round((quotaIN - quotaOUT) / link.LINK.Length, 6);
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.SLOPE)
            {
                // Editing the slope moves the outlet end instead. The outlet invert is the inlet
                // invert minus length times slope, and the outlet offset becomes its height above
                // the outlet node, rounded to three decimals. With an inlet invert of 100.2,
                // length 50 and slope 0.02, the invert is 99.2, so an outlet node at 99 gets
                // offset 0.2.
                double quota = link.CDdata.NodeIN_Elev + link.LINK.OffsetIN - link.LINK.Length * link.Slope;
                double pozzetto = link.CDdata.NodeOUT_Elev;
                var dif = quota - pozzetto;
                // A negative difference would put the invert below the outlet node. The offset is
                // left unchanged, and the result is -1 only when geometry checks are on.
                if (dif < 0)
                {
                    if (geomCheck)
                        return -1;
                    return 0;
                }
                link.LINK.OffsetOUT = Math.Round(dif, 3);
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.MATERIAL && link.LinkTypeInt == (int)SwmmLink.LINKTYPE.CONDUIT)
            {
                // Only conduits take a Manning coefficient here; an empty or unknown material
                // leaves it as it was.
                if (link.CDdata.Material != "" && mat.ContainsKey(link.CDdata.Material))
                    ((Conduit)link.LINK).Manning = mat[link.CDdata.Material];
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.XSECTION_SHAPE)
            {
                if (link.XSECTION != null)
                {
                    // The five geometry rows are found by tag in the grid's collection, and a
                    // later row with the same tag replaces an earlier one. If any row is absent,
                    // nothing changes and 0 is returned.
                    CustomProperty g1 = null, g2 = null, g3 = null, g4 = null, g5 = null;

                    for (int i = 0; i < item.Count; i++)
                    {
                        CustomProperty t = item[i];
                        if (t.Tag == null)
                            continue;
                        if (!(t.Tag is SwmmLink.PROPERTY_TAGS))
                            continue;
                        if ((SwmmLink.PROPERTY_TAGS)t.Tag == SwmmLink.PROPERTY_TAGS.XSECTION_GEOM1)
                            g1 = t;
                        else if ((SwmmLink.PROPERTY_TAGS)t.Tag == SwmmLink.PROPERTY_TAGS.XSECTION_GEOM2)
                            g2 = t;
                        else if ((SwmmLink.PROPERTY_TAGS)t.Tag == SwmmLink.PROPERTY_TAGS.XSECTION_GEOM3)
                            g3 = t;
                        else if ((SwmmLink.PROPERTY_TAGS)t.Tag == SwmmLink.PROPERTY_TAGS.XSECTION_GEOM4)
                            g4 = t;
                        else if ((SwmmLink.PROPERTY_TAGS)t.Tag == SwmmLink.PROPERTY_TAGS.XSECTION_CURVE)
                            g5 = t;
                    }
                    if (g1 == null || g2 == null || g3 == null || g4 == null || g5 == null)
                        return 0;

                    // IRREGULAR shows only the curve row, listing curves of type
                    // "Shape-Irregular". CUSTOM shows Geom1 plus the curve row, listing curves of
                    // type "Shape". Any other shape hides the curve row and clears its choices,
                    // shows Geom2 unless the shape is CIRCOLARE, and shows Geom3 and Geom4 only
                    // for TRAPEZIA.
                    if (link.XSECTION.Shape == "IRREGULAR")
                    {
                        g1.Visible = false;
                        g2.Visible = false;
                        g3.Visible = false;
                        g4.Visible = false;
                        g5.Visible = true;
                        g5.Choices = new CustomChoices(cu.Where(t => t.Type == "Shape-Irregular").Select(u => u.Id).ToArray());
                    }
                    else if(link.XSECTION.Shape == "CUSTOM")
                    {
                        g1.Visible = true;
                        g2.Visible = false;
                        g3.Visible = false;
                        g4.Visible = false;
                        g5.Visible = true;
                        g5.Choices = new CustomChoices(cu.Where(t => t.Type == "Shape").Select(u => u.Id).ToArray());
                    }
                    else
                    {
                        g1.Visible = true;
                        if (link.XSECTION.Shape != "CIRCOLARE")
                            g2.Visible = true;
                        else
                            g2.Visible = false;
                        if (link.XSECTION.Shape != "TRAPEZIA")
                        {
                            g3.Visible = false;
                            g4.Visible = false;
                        }
                        else
                        {
                            g3.Visible = true;
                            g4.Visible = true;
                        }
                        g5.Visible = false;
                        g5.Choices = null;
                    }
                }
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.SEZ_CAT)
            {
                // The loop stops at the first NAME_SEZ row.
                CustomProperty g = null;
                for (int i = 0; i < item.Count; i++)
                {
                    CustomProperty t = item[i];
                    if (t.Tag == null)
                        continue;
                    if (!(t.Tag is SwmmLink.PROPERTY_TAGS))
                        continue;
                    if ((SwmmLink.PROPERTY_TAGS)t.Tag == SwmmLink.PROPERTY_TAGS.NAME_SEZ)
                    {
                        g = t;
                        break;
                    }
                }
                if (g == null)
                    return 0;

                // An unknown category, including the empty one set below, hides the name row. A
                // known one lists its section names and reapplies NAME_SEZ, so the link takes a
                // section from the new category; a section that does not fit gives -1.
                string cat = link.CDdata.SezCategory;
                if (sez.ContainsKey(cat))
                {
                    // The choices are rebuilt from the category's section names each time the
                    // category changes.
                    g.Choices = new CustomChoices(sez[cat].Select(t => t.Name).ToArray());
                    g.Visible = true;
                    if (ManageLink(item, SwmmLink.PROPERTY_TAGS.NAME_SEZ, link, mat, ts, cu, sez, geomCheck) == -1)
                        return -1;
                }
                else
                {
                    g.Choices = null;
                    g.Visible = false;
                }

            }
            else if (tag == SwmmLink.PROPERTY_TAGS.NAME_SEZ)
            {
                //select the sezion based on its name
                string cat = link.CDdata.SezCategory;
                if (sez.ContainsKey(cat))
                {
                    // A name not found in the category falls back to the category's first section.
                    var v = sez[cat].FirstOrDefault(t => t.Name == link.CDdata.SezName);
                    if (v == null)
                        v = sez[cat][0];
                    double dd;
                    if (v != null)
                    {
                        if (geomCheck)
                        {
                            if (double.TryParse(v.Geom1, out dd))
                            {
                                // Same fit rule as the GEOM1 branch: section height plus offset
                                // must stay within the node depth at each end.
                                if (dd + link.OffsetIN > link.CDdata.NodeIN_Depth || dd + link.OffsetOUT > link.CDdata.NodeOUT_Depth)
                                {
                                    // Clearing the category and rerunning SEZ_CAT hides the name
                                    // row before -1 is returned. None of the link's section fields
                                    // have been changed at this point.
                                    link.CDdata.SezCategory = "";
                                    ManageLink(item, SwmmLink.PROPERTY_TAGS.SEZ_CAT, link, mat, ts, cu, sez, geomCheck);
                                    return -1;
                                }
                            }
                        }

                        // Copies each field of the chosen section onto the link. Spessore and
                        // Manning are applied only when they parse, and the Manning cast requires
                        // the link to be a Conduit.
                        link.XSECTION.Shape = v.Forma;
                        link.XSECTION.Geom1 = v.Geom1;
                        link.XSECTION.Geom2 = v.Geom2;
                        link.XSECTION.Geom3 = v.Geom3;
                        link.XSECTION.Geom4 = v.Geom4;
                        link.XSECTION.Barrels = v.Barrels;
                        link.CDdata.Material = v.Materiale;
                        if (double.TryParse(v.Spessore, out dd))
                            link.CDdata.Sp = dd;
                        link.CDdata.ConduitCurve = v.Curva;
                        link.CDdata.SezName = v.Name;
                        if (double.TryParse(v.Manning, out dd))
                            ((Conduit)(link.LINK)).Manning = dd;
                        // Refreshes row visibility for the newly copied shape.
                        ManageLink(item, SwmmLink.PROPERTY_TAGS.XSECTION_SHAPE, link, mat, ts, cu, sez, geomCheck);
                    }
                }
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.XSECTION_GEOM1)
            {
                // A non-numeric height returns 0 before the fit check. Geom2 to Geom4 below are
                // checked only for parsing.
                if (!double.TryParse(link.XSECTION.Geom1, out double g))
                    return 0;

                if (geomCheck)
                {
                    if (g + link.OffsetIN > link.CDdata.NodeIN_Depth)
                        return -1;

                    if (g + link.OffsetOUT > link.CDdata.NodeOUT_Depth)
                        return -1;
                }
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.XSECTION_GEOM2)
            {
                if (!double.TryParse(link.XSECTION.Geom2, out double g))
                    return 0;
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.XSECTION_GEOM3)
            {
                if (!double.TryParse(link.XSECTION.Geom3, out double g))
                    return 0;
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.XSECTION_GEOM4)
            {
                if (!double.TryParse(link.XSECTION.Geom4, out double g))
                    return 0;
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.XSECTION_BARRELS)
            {
                // Barrels must parse as an integer, so "1.5" returns 0.
                if (!int.TryParse(link.XSECTION.Barrels, out int x))
                    return 0;
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.ACOEF || tag == SwmmLink.PROPERTY_TAGS.BEXPONENT)
            {
                // Links that are not Outlets pass this check. For an Outlet, both coefficients
                // must parse, whichever of the two was edited.
                if (link.LINK is Outlet)
                {
                    Outlet ou = (Outlet)link.LINK;
                    if (!double.TryParse(ou.Acoef, out double g))
                        return 0;
                    if (!double.TryParse(ou.Bexponent, out g))
                        return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// Only the FREQUENCY tag is checked: the gage's Freq text must parse as a DateTime, such
        /// as a time of day. Any other tag returns 1.
        /// </summary>
        public static int ManageGage(CustomPropertyCollection item, SwmmRaingage.PROPERTY_TAGS tag, SwmmRaingage gage)
        {
            if (tag == SwmmRaingage.PROPERTY_TAGS.FREQUENCY)
            {
                if (!DateTime.TryParse(gage.GAGE.Freq, out DateTime g))
                    return 0;
            }
            
            return 1;
        }
    }
}
