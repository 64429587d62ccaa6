/*
 * Supplies one fixed article, with text and link items and one tag, as a non-paginated proxy
 * source. It is one of the three sources that Config combines into the composite proxy service.
 */
using System.Collections.Generic;
using Api.Model;
using Core.ProxyService;

namespace Core
{
    public class DesignProxyService : NotPaginatedProxyService
    {
        /// <summary>
        /// Completes synchronously: the callback runs before the method returns, with no download
        /// and no thread switch.
        /// </summary>
        public override void GetArticlesAsync(System.Action<ArticlesDownloadedEventArgs> callback)
        {
            // A new list and a new article are built on each call.
            var res = new List<Article>
                      	{
                      		new Article
                      			{
                      				// Items mix the Type values "text" and "link"; text items hold
                      				// placeholder paragraphs and link items hold a URL.
                      				Title = "Switch driven development",
													Items = new List<Item>
															{
																new Item
																	{
																		Type = "text",
																		Value = @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Suspendisse volutpat ante nunc, eu sollicitudin arcu. Nam dui lorem, faucibus in viverra eget, gravida et erat. Fusce sagittis condimentum nisl sit amet convallis. Pellentesque habitant morbi tristique senectus et netus et malesuada fames ac turpis egestas. Fusce nisl ligula, iaculis et tincidunt nec, porttitor sit amet diam. Integer vulputate sapien sed elit porttitor eget ornare urna dapibus. Etiam sed mauris a lectus tincidunt ultrices eleifend non dolor. Morbi sit amet viverra urna. Quisque at felis in sapien laoreet vehicula. Phasellus ligula turpis, viverra vitae tempor sed, tristique sit amet dolor. Suspendisse potenti. Donec mollis, lectus eget lobortis accumsan, est arcu molestie massa, vel dignissim dolor tellus tristique lorem."
																	},
																new Item
																	{
																		Type = "link",
																		Value = "http://google.com"
																	},
																new Item
																	{
																		Type = "text",
																		Value = @"Ut varius egestas felis. In at nisl velit, eget pharetra lacus. Aenean nec elit diam, vitae dapibus risus. Nullam eu arcu libero, et consequat lectus. Maecenas pulvinar lobortis condimentum. Integer sed nulla arcu. Maecenas leo dolor, bibendum vitae lacinia mattis, convallis faucibus nibh. In malesuada ornare nisi id blandit. Donec nec tincidunt nisi. Praesent eget augue orci. Maecenas a justo risus. Fusce nec lorem nisl."
																	},
																new Item
																	{
																		Type = "text",
																		Value = @"Duis et nisl elit. Nullam dictum tortor eu purus malesuada vitae feugiat quam aliquam. Suspendisse vel lectus sit amet justo euismod laoreet. Sed odio est, condimentum volutpat placerat et, elementum rhoncus lectus. Praesent aliquet mi vitae quam volutpat eu cursus mauris pellentesque. Aenean quis erat leo, sit amet facilisis ante. Vestibulum semper vulputate hendrerit. Cras at egestas nisl. Donec nec massa et eros posuere accumsan vitae non est. Morbi enim odio, consequat eget malesuada id, lobortis congue velit. Praesent sodales libero sit amet diam ullamcorper rhoncus a at felis. Lorem ipsum dolor sit amet, consectetur adipiscing elit. Vivamus nisi velit, sagittis nec lobortis quis, sollicitudin nec velit."
																	},
																new Item
																	{
																		Type = "link",
																		Value = "http://google.com"
																	}
															}, 
													Tags = new List<Tag>{new Tag{Name ="Bzdury"}}
                      			}
                      	};
            // Hands the whole list to the callback in one call, since this source has no pages.
            callback(new ArticlesDownloadedEventArgs(null, false, null, res));
        }
    }
}
