// Stand-in for the app's back end (the /webservices/ server): setup, in-memory state seeded from seed.json, helpers.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));

Account.Map(app);
Offers.Map(app);
Lists.Map(app);
Markets.Map(app);
Clubs.Map(app);
Coupons.Map(app);
Delivery.Map(app);
Beacons.Map(app);

app.Run();

static class Store
{
    public static readonly object Gate = new();
    public static Seed Data;
    public static int NextId = 1000;
    public static readonly CultureInfo Brazil = new("pt-BR");

    static readonly JsonSerializerOptions SeedOptions = new() { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };
    static readonly JsonSerializerOptions AnswerOptions = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static void Load(string path)
    {
        Data = JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), SeedOptions);
    }

    public static void Post(this WebApplication app, string endpoint, Func<Form, object> handler)
    {
        app.MapPost("/webservices/" + endpoint, async (HttpRequest request) =>
        {
            var fields = request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
            object answer;
            lock (Gate)
            {
                answer = handler(new Form(fields, request.Scheme + "://" + request.Host));
            }
            return Results.Text(JsonSerializer.Serialize(answer, AnswerOptions), "application/json");
        });
    }

    public static object Fail(string retorno) => new { mensagem = "false", retorno };

    public static string NewId() => (NextId++).ToString();

    public static Product Product(string codigoOrId) =>
        Data.Produtos.FirstOrDefault(p => p.Codigo == codigoOrId || p.Id == codigoOrId);

    public static string Money(decimal value) => "R$ " + value.ToString("N2", Brazil);

    public static string Digits(string text) => new(text.Where(char.IsDigit).ToArray());

    public static double Number(string text) =>
        double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : double.NaN;

    public static bool Matches(string text, string term) =>
        string.IsNullOrEmpty(term) || Brazil.CompareInfo.IndexOf(text ?? "", term, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0;

    public static IEnumerable<Product> Search(IEnumerable<Product> products, string term) =>
        products.Where(p => Matches(p.Nome, term) || p.Codigo == term);

    public static void AddProductFields(Dictionary<string, object> row, Product product, Customer customer, string suffix, decimal? price = null)
    {
        var item = customer?.Lista.FirstOrDefault(i => i.Codigo == product.Codigo);
        var porPreco = price ?? product.PorPreco;
        row["id" + suffix] = product.Id;
        row["codigo" + suffix] = product.Codigo;
        row["nome" + suffix] = product.Nome;
        row["de_preco" + suffix] = Money(product.DePreco);
        row["por_preco" + suffix] = Money(porPreco);
        row["unidade" + suffix] = product.Unidade;
        row["observacao" + suffix] = product.Observacao;
        row["data_termino" + suffix] = product.DataTermino;
        row["destaque" + suffix] = product.Destaque;
        row["destaque_foto" + suffix] = product.DestaqueFoto;
        row["foto" + suffix] = product.Foto;
        row["foto_alta" + suffix] = product.FotoAlta;
        row["carrinho" + suffix] = item != null ? "true" : "false";
        row["quantidade_carrinho" + suffix] = item?.Quantidade ?? 0;
        row["link" + suffix] = product.Link;
        row["compartilhar" + suffix] = Share(product, porPreco);
        row["like" + suffix] = Like(customer, product);
    }

    /// <summary>"1" when the customer likes the product (the like endpoint keeps "tipo|id").</summary>
    public static string Like(Customer customer, Product product) =>
        customer != null && customer.Likes.Any(l => l.EndsWith("|" + product.Id)) ? "1" : "0";

    public static string Share(Product product, decimal price) => product.Nome + " por " + Money(price) + " no Prilarex";

    public static DateTime Date(string text) => DateTime.ParseExact(text, "dd/MM/yyyy", Brazil);

    public static List<Dictionary<string, object>> Rows(List<Product> products, Customer customer, Func<Product, decimal> price = null)
    {
        var rows = new List<Dictionary<string, object>>();
        for (var index = 0; index < products.Count; index += 2)
        {
            var row = new Dictionary<string, object>();
            AddProductFields(row, products[index], customer, "1", price?.Invoke(products[index]));
            if (index + 1 < products.Count)
            {
                AddProductFields(row, products[index + 1], customer, "2", price?.Invoke(products[index + 1]));
            }
            rows.Add(row);
        }
        return rows;
    }

    public static object ProductPage(List<Product> products, Customer customer, Banner banner, string empty, Func<Product, decimal> price = null) =>
        products.Count == 0
            ? new { mensagem = "false", retorno = empty, produtos = new List<object>(), banner, count = 0 }
            : new { mensagem = "true", retorno = "", produtos = (object)Rows(products, customer, price), banner, count = products.Count };
}

class Form
{
    readonly IFormCollection fields;

    public Form(IFormCollection fields, string baseUrl)
    {
        this.fields = fields;
        BaseUrl = baseUrl;
    }

    public string BaseUrl { get; }

    public string this[string name] => fields[name].ToString().Trim();

    public string[] All(string name) => fields[name].Where(v => !string.IsNullOrWhiteSpace(v)).ToArray();

    public IFormFile File(string name) => fields.Files.GetFile(name);

    public Customer Customer => Store.Data.Clientes.FirstOrDefault(c => c.IdCript == this["id_cript"]);
}

class Seed
{
    public List<Market> Mercados { get; set; } = new();
    public List<Product> Produtos { get; set; } = new();
    public List<Flyer> Encartes { get; set; } = new();
    public OfferLists Ofertas { get; set; } = new();
    public List<Club> Clubes { get; set; } = new();
    public List<Campaign> Campanhas { get; set; } = new();
    public List<Notification> Notificacoes { get; set; } = new();
    public List<Customer> Clientes { get; set; } = new();
    public string QrBase { get; set; }
    public DeliveryData Delivery { get; set; } = new();
}

class Banner
{
    [JsonPropertyName("foto")] public string Foto { get; set; }
    [JsonPropertyName("tipo")] public string Tipo { get; set; }
    [JsonPropertyName("valor")] public string Valor { get; set; }
}

class Product
{
    public string Id { get; set; }
    public string Codigo { get; set; }
    public string Nome { get; set; }
    public decimal DePreco { get; set; }
    public decimal PorPreco { get; set; }
    public string Unidade { get; set; }
    public string Observacao { get; set; }
    public string Foto { get; set; }
    public string FotoAlta { get; set; }
    public string Destaque { get; set; }
    public string DestaqueFoto { get; set; }
    public string DataTermino { get; set; }
    public string Link { get; set; }
}

class Customer
{
    public string IdCript { get; set; }
    public string Nome { get; set; }
    public string Cpf { get; set; }
    public string Email { get; set; }
    public string Celular { get; set; }
    public string DataNasc { get; set; }
    public string Genero { get; set; }
    public string Cep { get; set; }
    public string Estado { get; set; }
    public string Cidade { get; set; }
    public string Bairro { get; set; }
    public string DataCadastro { get; set; }
    public string Foto { get; set; }
    [JsonIgnore] public byte[] FotoBytes { get; set; }
    public string Mercado { get; set; }
    public List<string> Clubes { get; set; } = new();
    public List<string> Likes { get; set; } = new();
    public List<ListItem> Lista { get; set; } = new();
    public List<Coupon> Cupons { get; set; } = new();
    public List<Purchase> Compras { get; set; } = new();
    public Address Endereco { get; set; }
    public List<Card> Cartoes { get; set; } = new();
    public List<Order> Pedidos { get; set; } = new();
}

class ListItem
{
    public string Id { get; set; }
    public string Codigo { get; set; }
    public string Nome { get; set; }
    public double Quantidade { get; set; }
    public string ImagemCheck { get; set; }
}

class Market
{
    public string Id { get; set; }
    public string Nome { get; set; }
    public string Endereco { get; set; }
    public string Cidade { get; set; }
    public string Site { get; set; }
    public string Email { get; set; }
    public string Telefone { get; set; }
    public string Foto { get; set; }
    public string Segunda { get; set; }
    public string Terca { get; set; }
    public string Quarta { get; set; }
    public string Quinta { get; set; }
    public string Sexta { get; set; }
    public string Sabado { get; set; }
    public string Domingo { get; set; }
    public string Feriados { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public List<Department> Departamentos { get; set; } = new();
}

class Department
{
    public string Id { get; set; }
    public string Nome { get; set; }
    public Banner Banner { get; set; }
    public List<BeaconData> Beacons { get; set; } = new();
    public List<string> Ofertas { get; set; } = new();
}

class BeaconData
{
    public string Uuid { get; set; }
    public string Major { get; set; }
    public string Minor { get; set; }
}

class Flyer
{
    public string Id { get; set; }
    public string Nome { get; set; }
    public string Descricao { get; set; }
    public string Foto { get; set; }
    public Banner Banner { get; set; }
    public List<Category> Categorias { get; set; } = new();
}

class Category
{
    public string Id { get; set; }
    public string CodigoErp { get; set; }
    public string Nome { get; set; }
    public string Descricao { get; set; }
    public List<string> Produtos { get; set; } = new();
}

class OfferLists
{
    public Banner Banner { get; set; }
    public List<string> Todas { get; set; } = new();
    public List<DayOffer> DoDia { get; set; } = new();
    public string BannerDoDia { get; set; }
    public string Destaque { get; set; }
    public List<string> ParaVoce { get; set; } = new();
}

class DayOffer
{
    public string Codigo { get; set; }
    public string DataInicio { get; set; }
    public string DataTermino { get; set; }
    public int Estoque { get; set; }
}

class Club
{
    public string Id { get; set; }
    public string Nome { get; set; }
    public string Data { get; set; }
    public string Descricao { get; set; }
    public string Foto { get; set; }
    public Banner Banner { get; set; }
    public List<ClubProduct> Produtos { get; set; } = new();
}

class ClubProduct
{
    public string Codigo { get; set; }
    public decimal PrecoClube { get; set; }
}

class Campaign
{
    public string Id { get; set; }
    public string Nome { get; set; }
    public string Tipo { get; set; }
    public string Valor { get; set; }
    public string Estabelecimento { get; set; }
    public string Endereco { get; set; }
    public string Observacao { get; set; }
}

class Coupon
{
    public string Id { get; set; }
    public string IdCampanha { get; set; }
    public string Codigo { get; set; }
    public string Data { get; set; }
    public string DataExpiracao { get; set; }
    public bool Utilizado { get; set; }
}

class Purchase
{
    public string Id { get; set; }
    public string Nome { get; set; }
    public string Data { get; set; }
    public string Foto { get; set; }
    public decimal Valor { get; set; }
    public decimal Economia { get; set; }
}

class Notification
{
    public string Id { get; set; }
    public string IdCliente { get; set; }
    public string Titulo { get; set; }
    public string Mensagem { get; set; }
    public string Data { get; set; }
    public string Foto { get; set; }
}

class DeliveryData
{
    public string TextoImportante { get; set; }
    public List<Shop> Lojas { get; set; } = new();
    public List<CepAddress> Ceps { get; set; } = new();
    public List<Option> Metodos { get; set; } = new();
    public List<Option> Substituicoes { get; set; } = new();
    public List<int> DiasEntrega { get; set; } = new();
    public List<Option> Horarios { get; set; } = new();
}

class Shop
{
    public string Id { get; set; }
    public string IdErp { get; set; }
    public string Nome { get; set; }
    public string Telefone { get; set; }
    public string Email { get; set; }
    public string Site { get; set; }
    public string Endereco { get; set; }
    public string Cidade { get; set; }
    public string Localizacao { get; set; }
    public string Funcionamento { get; set; }
    public string NomeResponsavel { get; set; }
    public string EmailResponsavel { get; set; }
    public string TelefoneResponsavel { get; set; }
    public string Delivery { get; set; }
    public string Data { get; set; }
    public decimal Frete { get; set; }
}

class CepAddress
{
    public string Cep { get; set; }
    public string Estado { get; set; }
    public string Cidade { get; set; }
    public string Bairro { get; set; }
    public string Endereco { get; set; }
    public string Complemento { get; set; }
}

class Option
{
    [JsonPropertyName("valor")] public string Valor { get; set; }
    [JsonPropertyName("texto")] public string Texto { get; set; }
    [JsonPropertyName("titulo")] public string Titulo { get; set; }
    [JsonPropertyName("descricao")] public string Descricao { get; set; }
}

class Address
{
    public string Cep { get; set; }
    public string Estado { get; set; }
    public string Cidade { get; set; }
    public string Bairro { get; set; }
    public string Endereco { get; set; }
    public string Numero { get; set; }
    public string Complemento { get; set; }
    public string PontoReferencia { get; set; }
    public string LojaPreferencia { get; set; }
    public string RetirarNaLoja { get; set; }
}

class Card
{
    public string Id { get; set; }
    public string Nome { get; set; }
    public string Final { get; set; }
    public string Validade { get; set; }
}

class Order
{
    public string Id { get; set; }
    public bool Confirmado { get; set; }
    public Address Endereco { get; set; }
    public decimal Frete { get; set; }
    public string Substituicao { get; set; }
    public string DataEntrega { get; set; }
    public string HorarioEntrega { get; set; }
    public string Observacao { get; set; }
    public string MetodoPagamento { get; set; }
    public DateTime Data { get; set; }
    public List<OrderItem> Itens { get; set; } = new();
    public decimal Total => Itens.Sum(i => i.Preco * (decimal)i.Quantidade) + Frete;
}

class OrderItem
{
    public string Id { get; set; }
    public string Nome { get; set; }
    public string Unidade { get; set; }
    public double Quantidade { get; set; }
    public decimal Preco { get; set; }
    public string Foto { get; set; }
}
