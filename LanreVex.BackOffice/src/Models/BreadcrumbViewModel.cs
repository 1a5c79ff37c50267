/*
 * Holds breadcrumb links, each as a pair of strings.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class BreadcrumbViewModel
    {
        public List<Tuple<string, string>> Links { get; set; }
    }
}
