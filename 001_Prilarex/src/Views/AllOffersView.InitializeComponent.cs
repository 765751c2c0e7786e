/*
 * Builds the page's controls, bindings and named fields, unless a runtime XAML provider supplies
 * the content.
 */
using System;
using System.Reflection;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Prilarex.Views {
    
    
    public partial class AllOffersView : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled) {
                if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery {
                    AssemblyName = typeof(global::Prilarex.Views.AllOffersView).GetTypeInfo().Assembly.GetName(),
                    ResourcePath = "Views/AllOffersView.xaml",
                    Instance = this,
                })) {
                    this.__InitComponentRuntime();
                    return;
                }
            }
            if ((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null) && (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null)) {
                this.__InitComponentRuntime();
                return;
            }
            global::FFImageLoading.Svg.Forms.SvgImageSourceConverter __svgCvrt1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__svgCvrt1 = new global::FFImageLoading.Svg.Forms.SvgImageSourceConverter(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 16, 14);
            global::Xamarin.Forms.ResourceDictionary __resourceDictionary1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__resourceDictionary1 = new global::Xamarin.Forms.ResourceDictionary(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 15, 10);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 20, 71);
            global::Xamarin.Forms.ToolbarItem __ToolbarItem1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__ToolbarItem1 = new global::Xamarin.Forms.ToolbarItem(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 20, 10);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension2;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension2 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 24, 54);
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__ColumnDefinition1 = new global::Xamarin.Forms.ColumnDefinition(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 26, 22);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension3;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension3 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 31, 21);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension4;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension4 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 37, 47);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension5;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension5 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 37, 81);
            global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__TapGestureRecognizer1 = new global::Xamarin.Forms.TapGestureRecognizer(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 37, 26);
            global::Xamarin.Forms.Image __Image1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__Image1 = new global::Xamarin.Forms.Image(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 28, 18);
            global::Xamarin.Forms.Grid header1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(header1 = new global::Xamarin.Forms.Grid(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 24, 14);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension6;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension6 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 41, 42);
            global::Xamarin.Forms.RowDefinition __RowDefinition1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__RowDefinition1 = new global::Xamarin.Forms.RowDefinition(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 43, 22);
            global::Xamarin.Forms.SearchBar searchBarAnd;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(searchBarAnd = new global::Xamarin.Forms.SearchBar(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 45, 18);
            global::Prilarex.Interfaces.VoiceButton voiceButton;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(voiceButton = new global::Prilarex.Interfaces.VoiceButton(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 55, 18);
            global::Xamarin.Forms.Grid gridSearchAnd;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(gridSearchAnd = new global::Xamarin.Forms.Grid(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 41, 14);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension7;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension7 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 69, 17);
            global::Xamarin.Forms.RowDefinition __RowDefinition2;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__RowDefinition2 = new global::Xamarin.Forms.RowDefinition(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 73, 22);
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition2;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__ColumnDefinition2 = new global::Xamarin.Forms.ColumnDefinition(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 76, 22);
            global::Xamarin.Forms.ColumnDefinition __ColumnDefinition3;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__ColumnDefinition3 = new global::Xamarin.Forms.ColumnDefinition(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 77, 22);
            global::Xamarin.Forms.SearchBar searchBariOS;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(searchBariOS = new global::Xamarin.Forms.SearchBar(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 79, 18);
            global::Xamarin.Forms.Button nameButtonStart;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(nameButtonStart = new global::Xamarin.Forms.Button(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 92, 18);
            global::Xamarin.Forms.Grid gridSearchiOS;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(gridSearchiOS = new global::Xamarin.Forms.Grid(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 67, 14);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension8;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension8 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 110, 17);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension9;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension9 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 111, 17);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension10;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension10 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 113, 17);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension11;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension11 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 119, 29);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension12;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension12 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 120, 29);
            global::Xamarin.Forms.Label semProduto;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(semProduto = new global::Xamarin.Forms.Label(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 116, 26);
            global::Xamarin.Forms.StackLayout __StackLayout1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__StackLayout1 = new global::Xamarin.Forms.StackLayout(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 115, 22);
            global::Xamarin.Forms.DataTemplate __DataTemplate1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__DataTemplate1 = new global::Xamarin.Forms.DataTemplate(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 127, 22);
            global::Xamarin.Forms.ListView lstView;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(lstView = new global::Xamarin.Forms.ListView(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 105, 14);
            global::Xamarin.Forms.StackLayout __StackLayout2;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__StackLayout2 = new global::Xamarin.Forms.StackLayout(), new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 23, 18);
            global::Prilarex.Views.AllOffersView __ExtFld = this;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__ExtFld, new global::System.Uri("Views/AllOffersView.xaml;assembly=Prilarex", global::System.UriKind.RelativeOrAbsolute), 2, 2);
            global::Xamarin.Forms.Internals.INameScope nS = global::Xamarin.Forms.Internals.NameScope.GetNameScope(__ExtFld) ?? new global::Xamarin.Forms.Internals.NameScope();
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(__ExtFld, nS);
            nS.RegisterName("header1", header1);
            if (header1.StyleId == null)
                header1.StyleId = ("header1");
            nS.RegisterName("imgBanner", __Image1);
            if (__Image1.StyleId == null)
                __Image1.StyleId = ("imgBanner");
            nS.RegisterName("gridSearchAnd", gridSearchAnd);
            if (gridSearchAnd.StyleId == null)
                gridSearchAnd.StyleId = ("gridSearchAnd");
            nS.RegisterName("searchBarAnd", searchBarAnd);
            if (searchBarAnd.StyleId == null)
                searchBarAnd.StyleId = ("searchBarAnd");
            nS.RegisterName("voiceButton", voiceButton);
            if (voiceButton.StyleId == null)
                voiceButton.StyleId = ("voiceButton");
            nS.RegisterName("gridSearchiOS", gridSearchiOS);
            if (gridSearchiOS.StyleId == null)
                gridSearchiOS.StyleId = ("gridSearchiOS");
            nS.RegisterName("searchBariOS", searchBariOS);
            if (searchBariOS.StyleId == null)
                searchBariOS.StyleId = ("searchBariOS");
            nS.RegisterName("nameButtonStart", nameButtonStart);
            if (nameButtonStart.StyleId == null)
                nameButtonStart.StyleId = ("nameButtonStart");
            nS.RegisterName("lstView", lstView);
            if (lstView.StyleId == null)
                lstView.StyleId = ("lstView");
            nS.RegisterName("semProduto", semProduto);
            if (semProduto.StyleId == null)
                semProduto.StyleId = ("semProduto");
            this.header1 = header1;
            this.imgBanner = __Image1;
            this.gridSearchAnd = gridSearchAnd;
            this.searchBarAnd = searchBarAnd;
            this.voiceButton = voiceButton;
            this.gridSearchiOS = gridSearchiOS;
            this.searchBariOS = searchBariOS;
            this.nameButtonStart = nameButtonStart;
            this.lstView = lstView;
            this.semProduto = semProduto;
            __ExtFld.Resources = __resourceDictionary1;
            __resourceDictionary1.Add("SvgImageSourceConverter", __svgCvrt1);
            __ExtFld.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.8588235378265381, 0.8588235378265381, 0.8588235378265381, 1));
            __ExtFld.SetValue(global::Xamarin.Forms.Page.TitleProperty, "Todas Ofertas");
            __ExtFld.Resources = __resourceDictionary1;
            __ToolbarItem1.Name = "ListaCompras";
            __ToolbarItem1.SetValue(global::Xamarin.Forms.MenuItem.IconProperty, new global::Xamarin.Forms.FileImageSourceConverter().ConvertFromInvariantString("cartdeliveryempty.png"));
            __BindingExtension1.Path = "GoToShopListCommand";
            var __BindingBase1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension1).ProvideValue(null);
            __ToolbarItem1.SetBinding(global::Xamarin.Forms.MenuItem.CommandProperty, __BindingBase1);
            __ToolbarItem1.SetValue(global::Xamarin.Forms.MenuItem.TextProperty, "Lista de Compras");
            __ExtFld.ToolbarItems.Add(__ToolbarItem1);
            __StackLayout2.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.8588235378265381, 0.8588235378265381, 0.8588235378265381, 1));
            header1.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(5, 5, 5, 0));
            __BindingExtension2.Mode = global::Xamarin.Forms.BindingMode.TwoWay;
            __BindingExtension2.Path = "BannerVisibility";
            var __BindingBase2 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension2).ProvideValue(null);
            header1.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, __BindingBase2);
            __ColumnDefinition1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)header1.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__ColumnDefinition1);
            __Image1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, (Int32)0);
            __BindingExtension3.Mode = global::Xamarin.Forms.BindingMode.TwoWay;
            __BindingExtension3.Path = "Banner";
            var __BindingBase3 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension3).ProvideValue(null);
            __Image1.SetBinding(global::Xamarin.Forms.Image.SourceProperty, __BindingBase3);
            __Image1.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, (Double)80d);
            __Image1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            __Image1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            __Image1.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFill);
            __BindingExtension4.Path = "BannerCommand";
            var __BindingBase4 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension4).ProvideValue(null);
            __TapGestureRecognizer1.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, __BindingBase4);
            __BindingExtension5.Path = "BannerId";
            var __BindingBase5 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension5).ProvideValue(null);
            __TapGestureRecognizer1.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, __BindingBase5);
            __TapGestureRecognizer1.SetValue(global::Xamarin.Forms.TapGestureRecognizer.NumberOfTapsRequiredProperty, (Int32)1);
            __Image1.GestureRecognizers.Add(__TapGestureRecognizer1);
            header1.Children.Add(__Image1);
            __StackLayout2.Children.Add(header1);
            __BindingExtension6.Path = "SearchAndVisibility";
            var __BindingBase6 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension6).ProvideValue(null);
            gridSearchAnd.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, __BindingBase6);
            gridSearchAnd.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            gridSearchAnd.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(5, 0, 5, 0));
            __RowDefinition1.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("60"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)gridSearchAnd.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(__RowDefinition1);
            searchBarAnd.SetValue(global::Xamarin.Forms.VisualElement.IsEnabledProperty, true);
            searchBarAnd.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            searchBarAnd.SetValue(global::Xamarin.Forms.SearchBar.PlaceholderColorProperty, global::Xamarin.Forms.Color.LightGray);
            searchBarAnd.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, (Double)1d);
            searchBarAnd.SetValue(global::Xamarin.Forms.SearchBar.PlaceholderProperty, "Buscar produtos");
            searchBarAnd.SearchButtonPressed += new global::System.EventHandler(this.Handle_SearchButtonPressed);
            searchBarAnd.TextChanged += new global::System.EventHandler<Xamarin.Forms.TextChangedEventArgs>(this.Handle_TextChanged);
            gridSearchAnd.Children.Add(searchBarAnd);
            voiceButton.SetValue(global::Xamarin.Forms.Grid.RowProperty, (Int32)0);
            voiceButton.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            voiceButton.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
            voiceButton.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, (Double)25d);
            voiceButton.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, (Double)25d);
            voiceButton.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 20, 0));
            voiceButton.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("false"));
            voiceButton.SetValue(global::Xamarin.Forms.VisualElement.IsEnabledProperty, false);
            gridSearchAnd.Children.Add(voiceButton);
            __StackLayout2.Children.Add(gridSearchAnd);
            __BindingExtension7.Path = "SearchiOSVisibility";
            var __BindingBase7 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension7).ProvideValue(null);
            gridSearchiOS.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, __BindingBase7);
            gridSearchiOS.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            gridSearchiOS.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(5, 0, 5, 0));
            __RowDefinition2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("60"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)gridSearchiOS.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(__RowDefinition2);
            __ColumnDefinition2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)gridSearchiOS.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__ColumnDefinition2);
            __ColumnDefinition3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("50"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)gridSearchiOS.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__ColumnDefinition3);
            searchBariOS.SetValue(global::Xamarin.Forms.Grid.RowProperty, (Int32)0);
            searchBariOS.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, (Double)50d);
            searchBariOS.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, (Int32)0);
            searchBariOS.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            searchBariOS.SetValue(global::Xamarin.Forms.VisualElement.IsEnabledProperty, true);
            searchBariOS.SearchButtonPressed += new global::System.EventHandler(this.Handle_SearchButtonPressed);
            searchBariOS.TextChanged += new global::System.EventHandler<Xamarin.Forms.TextChangedEventArgs>(this.Handle_TextChanged);
            searchBariOS.SetValue(global::Xamarin.Forms.SearchBar.PlaceholderColorProperty, global::Xamarin.Forms.Color.Gray);
            searchBariOS.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, (Double)1d);
            searchBariOS.SetValue(global::Xamarin.Forms.SearchBar.PlaceholderProperty, "Buscar produtos");
            gridSearchiOS.Children.Add(searchBariOS);
            nameButtonStart.SetValue(global::Xamarin.Forms.Grid.RowProperty, (Int32)0);
            nameButtonStart.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, (Int32)1);
            nameButtonStart.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            nameButtonStart.SetValue(global::Xamarin.Forms.Button.ImageProperty, new global::Xamarin.Forms.FileImageSourceConverter().ConvertFromInvariantString("microfone.png"));
            nameButtonStart.Clicked += new global::System.EventHandler(this.OnStartMic);
            nameButtonStart.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, (Double)48d);
            nameButtonStart.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, (Double)48d);
            nameButtonStart.SetValue(global::Xamarin.Forms.VisualElement.IsEnabledProperty, false);
            nameButtonStart.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("false"));
            gridSearchiOS.Children.Add(nameButtonStart);
            __StackLayout2.Children.Add(gridSearchiOS);
            lstView.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.8588235378265381, 0.8588235378265381, 0.8588235378265381, 1));
            lstView.SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            lstView.SetValue(global::Xamarin.Forms.ListView.IsPullToRefreshEnabledProperty, true);
            __BindingExtension8.Mode = global::Xamarin.Forms.BindingMode.TwoWay;
            __BindingExtension8.Path = "IsRefreshing";
            var __BindingBase8 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension8).ProvideValue(null);
            lstView.SetBinding(global::Xamarin.Forms.ListView.IsRefreshingProperty, __BindingBase8);
            __BindingExtension9.Path = "ProdutosSearchEnc";
            var __BindingBase9 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension9).ProvideValue(null);
            lstView.SetBinding(global::Xamarin.Forms.ItemsView<global::Xamarin.Forms.Cell>.ItemsSourceProperty, __BindingBase9);
            lstView.SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.None);
            __BindingExtension10.Path = "RefreshCommand";
            var __BindingBase10 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension10).ProvideValue(null);
            lstView.SetBinding(global::Xamarin.Forms.ListView.RefreshCommandProperty, __BindingBase10);
            semProduto.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
            __BindingExtension11.Path = "SemProduto";
            var __BindingBase11 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension11).ProvideValue(null);
            semProduto.SetBinding(global::Xamarin.Forms.Label.TextProperty, __BindingBase11);
            __BindingExtension12.Path = "Visivel";
            var __BindingBase12 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension12).ProvideValue(null);
            semProduto.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, __BindingBase12);
            var __XamlServiceProvider1 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            var __SimpleValueTargetProvider1 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {semProduto, __StackLayout1, lstView, __StackLayout2, __ExtFld, }, global::Xamarin.Forms.Label.FontSizeProperty, nS);
            __XamlServiceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), __SimpleValueTargetProvider1);
            __XamlServiceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __SimpleValueTargetProvider1);
            var __XmlNamespaceResolver1 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            __XmlNamespaceResolver1.Add("localLocal", "clr-namespace:Prilarex.Interfaces");
            __XmlNamespaceResolver1.Add("interfaceVoice", "clr-namespace:Prilarex.Interfaces");
            __XmlNamespaceResolver1.Add("localControls", "clr-namespace:Prilarex.CustomControls");
            __XmlNamespaceResolver1.Add("ffimageloading", "clr-namespace:FFImageLoading.Forms;assembly=FFImageLoading.Forms");
            __XmlNamespaceResolver1.Add("fftransformations", "clr-namespace:FFImageLoading.Transformations;assembly=FFImageLoading.Transformations");
            __XmlNamespaceResolver1.Add("ffimageloadingsvg", "clr-namespace:FFImageLoading.Svg.Forms;assembly=FFImageLoading.Svg.Forms");
            __XmlNamespaceResolver1.Add("", "http://xamarin.com/schemas/2014/forms");
            __XmlNamespaceResolver1.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            __XamlServiceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__XmlNamespaceResolver1, typeof(global::Prilarex.Views.AllOffersView).GetTypeInfo().Assembly));
            __XamlServiceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(121, 29)));
            semProduto.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)new global::Xamarin.Forms.FontSizeConverter()).ConvertFromInvariantString("12", __XamlServiceProvider1));
            semProduto.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
            __StackLayout1.Children.Add(semProduto);
            lstView.SetValue(global::Xamarin.Forms.ListView.HeaderProperty, __StackLayout1);
            var __DataTemplate1values = new object[] {__DataTemplate1, lstView, __StackLayout2, __ExtFld, };
            var __DataTemplate2unused = new global::Prilarex.Views.AllOffersView.RowTemplateLoader {
                root = __ExtFld,
                parentValues = __DataTemplate1values,
            };
            ((global::Xamarin.Forms.Internals.IDataTemplate)__DataTemplate1).LoadTemplate = __DataTemplate2unused.LoadDataTemplate;
            lstView.SetValue(global::Xamarin.Forms.ItemsView<global::Xamarin.Forms.Cell>.ItemTemplateProperty, __DataTemplate1);
            __StackLayout2.Children.Add(lstView);
            __ExtFld.SetValue(global::Xamarin.Forms.ContentPage.ContentProperty, __StackLayout2);
        }
    }
}
