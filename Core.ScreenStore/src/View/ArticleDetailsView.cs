/*
 * Templated control that builds the visible body of an article. For each item of the bound
 * Article, it asks the IContentProvider for a factory matching the item's type and creates a UI
 * element from the item's value. It can style that element from the IResourceProvider, then adds
 * it to the template's Content panel. The list is rebuilt on three triggers: an Article change, a
 * ContentProvider change and OnApplyTemplate. These can arrive in any order, so FillArticleList
 * returns quietly until the article, its items, the panel and the provider all exist.
 * ResourceProvider has no change callback, so setting it alone does not restyle elements already
 * shown.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Practices.Unity;
using Core.Infrastructure.Settings;
using System.Windows.Media.Animation;
using Core.Infrastructure.AnimationService;
using Api.Model;
using Api.ContentProvider;
using System.Windows.Input;
using ThemeLoader;

namespace Core.ScreenStore.View
{
    /// <summary>
    /// The ArticleDetails View, a templated control which renders the items of an article.
    /// </summary>
    [TemplatePart(Name = Content_Name, Type = typeof(StackPanel))]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Pressed", GroupName = "CommonStates")]
    public class ArticleDetailsView : Control
    {

        #region Private fields

        public FrameworkElement LayoutRoot;
        public StackPanel Content;
        /// <summary>
        /// This name must match the StackPanel's name in the control template. If the part is
        /// missing, Content stays null and FillArticleList renders nothing.
        /// </summary>
        private const String Content_Name = "Content";

        #endregion



        #region Properties

        public Article Article
        {
            get
            {
                return (Article)GetValue(ArticleProperty);
            }
            set
            {
                SetValue(ArticleProperty, value);
            }
        }

        /// <summary>
        /// Fires on every Article change, including a change to null. For null, FillArticleList
        /// returns before clearing, so the previous elements stay in the panel.
        /// </summary>
        private static void ArticlePropertyChanged(DependencyObject articleDetailsView, DependencyPropertyChangedEventArgs e)
        {
            (articleDetailsView as ArticleDetailsView).FillArticleList();
        }

        public static readonly DependencyProperty ArticleProperty = DependencyProperty.Register("Article",
            typeof(Article), typeof(ArticleDetailsView), new PropertyMetadata(ArticlePropertyChanged));





        public IContentProvider ContentProvider
        {
            get
            {
                return (IContentProvider)GetValue(ContentProviderProperty);
            }
            set
            {
                SetValue(ContentProviderProperty, value);
            }
        }

        /// <summary>
        /// This rebuild is the same one an Article change triggers. A provider set before the
        /// template is applied finds Content null and returns without rendering.
        /// </summary>
        private static void ProviderPropertyChanged(DependencyObject articleDetailsView, DependencyPropertyChangedEventArgs e)
        {
            (articleDetailsView as ArticleDetailsView).FillArticleList();
        }

        public static readonly DependencyProperty ContentProviderProperty = DependencyProperty.Register("ContentProvider",
           typeof(IContentProvider), typeof(ArticleDetailsView), new PropertyMetadata(ProviderPropertyChanged));



        public IResourceProvider ResourceProvider
        {
            get
            {
                return (IResourceProvider)GetValue(ResourceProviderProperty);
            }
            set
            {
                SetValue(ResourceProviderProperty, value);
            }
        }

        /// <summary>
        /// The null metadata means no change callback. The resource provider is only read during
        /// the next FillArticleList run.
        /// </summary>
        public static readonly DependencyProperty ResourceProviderProperty = DependencyProperty.Register("ResourceProvider",
           typeof(IResourceProvider), typeof(ArticleDetailsView), null);

        #endregion

        #region Constructor

        public ArticleDetailsView()
        {
            // Points the runtime at the default style targeting ArticleDetailsView; that style
            // supplies the template containing the Content part.
            DefaultStyleKey = typeof(ArticleDetailsView);
        }

        #endregion

        #region Control

        /// <summary>
		/// Set the control API, bind the TemplateParts.
		/// </summary>
		public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The 'as' cast gives null when the part is missing or is not a StackPanel;
            // FillArticleList and RegisterToChildEvents both check for that.
            this.Content = GetTemplateChild(Content_Name) as StackPanel;

            // This call is needed because Article and ContentProvider may have been set before the
            // template existed, when their callbacks found Content null.
            FillArticleList();
            RegisterToChildEvents();
        }

        public void FillArticleList()
        {
            // do the first null checks
            if (this.Article == null)
            {
                return;
            }

            if (this.Content == null)
            {
                return;
            }

            if (this.Article.Items == null)
            {
                return;
            }

            if (this.ContentProvider == null)
            {
                return;
            }



            // remove all the children
            this.Content.Children.Clear();

            // iterate over the items
            foreach (Item item in this.Article.Items)
            {
                // The provider returns a factory from an item's string value to an element. The
                // panel was cleared just before this loop, so repeated rebuilds do not duplicate
                // elements.
                Func<String, UIElement> mapping = ContentProvider.GetItemsMapping(item.Type);

                var elem = mapping(item.Value);

                // Without a resource provider, each element keeps its own default style.
                if (ResourceProvider != null)
                {
                    // now also set the style

                    if (elem is FrameworkElement)
                    {
                        // The resource key is the item type followed by "ArticleStyle"; for
                        // example, an item whose Type reads Text looks up TextArticleStyle.
                        Style style = (Style)ResourceProvider.GetResource(item.Type + "ArticleStyle");

                        (elem as FrameworkElement).Style = style;
                    }
                }


                // Elements are added in the order of Article.Items.
                this.Content.Children.Add(elem);


            }
        }



        #endregion


        #region Events and Deligates

        private void RegisterToChildEvents()
        {
            if (this.Content == null)
            {
                return;
            }



            this.Content.MouseEnter += new MouseEventHandler(Content_MouseEnter);
        }



        private void Content_MouseEnter(object sender, MouseEventArgs e)
        {
            // This state is declared in the CommonStates group of the class attributes. GoToState
            // changes nothing if the template does not define it.
            VisualStateManager.GoToState(this, "MouseOver", true);
        }
        #endregion


    }
}
