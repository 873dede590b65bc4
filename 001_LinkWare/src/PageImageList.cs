/*
 * A named list of page images that adds nothing to List<Image>.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LinkWare
{
    class PageImageList : List<Image> 
    {
	}
}
