/*
 * Numbers the exception categories, from SemExcecao at 0 to CampoObrigatorio at 3.
 */
namespace JalnoVo
{
    public enum TipoExcecao
    {
        SemExcecao = 0,
        EstouroDeCaracteres = 1,
        TipoInvalido = 2,
        CampoObrigatorio = 3,
    }
}
