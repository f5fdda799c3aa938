using System.Windows.Controls;
using System.Globalization;
using ConfigSuite.Internationalization;
using System;
using System.Windows;

namespace WPFHelpers.Validation
{
    /// <summary>
    /// Accepts a double. The field name decides which checks apply and which message is shown.
    /// </summary>
    public class DoubleValidationRules : ValidationRule
    {
        // propriedades básicas
        private double maxValue;
        /// <summary>
        /// Valor de máximo do intervalo de validação
        /// </summary>
        public double max
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
        private double minValue;
        /// <summary>
        /// Valor de mínimo do intervalo de validação
        /// </summary>
        public double min
        {
            get { return minValue; }
            set { minValue = value; }
        }
        private string fieldNameValue;
        public string fieldName
        {
            get { return fieldNameValue; }
            set { fieldNameValue = value; }
        }
        private bool isMinMaxValue;
        public bool IsMinMaxValue
        {
            get { return isMinMaxValue; }
            set { isMinMaxValue = value; }
        }

        // construtor
        public DoubleValidationRules()
        {
            // Limits default to the full double range, so with no min or max set any parsed value
            // passes. If min is set above max, every range-checked value fails.
            maxValue = Double.MaxValue;
            minValue = Double.MinValue;
            fieldNameValue = StringTable.Validations_FieldName;
        }
        /// <summary>
        /// Processa um valor que esteja sendo preenchido num TextBox e analisa se o valor é válido
        /// </summary>
        /// <param name="value"></param> Object do TextBox onde a validação está sendo efetuada
        /// <param name="cultureInfo"></param> Cultura Info do sistema para validar se a cultura corresponde com o número digitado
        /// <returns></returns> O resultado da validação: caso sim, retorna UM validationresult positivo, caso o contrário retorna UM validatiomresult negativo
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            // Parsing below uses the thread culture, not the cultureInfo argument, so the decimal
            // separator follows the thread culture.
            Double result;

            // A null value is reported as an invalid number, so an empty field stays marked as an
            // error.
            if (value != null)
            {
                // tenta converter pra double
                if (Double.TryParse(value.ToString(), out result))
                {

                    // tenta detectar o tipo de mensagem informativa a ser retornada
                    switch (fieldName)
                    {
                        // Size and location fields accept any parsable value with no range check.
                        case "GValidatedPropSizeDouble":
                            double size = 0;
                            if (!Double.TryParse(value.ToString(), out size))
                                return new ValidationResult(false, String.Format(StringTable.ValidationRules_ValidSize));
                            break;
                        case "GValidatedPropLocationDouble":
                            break;
                        default:

                            // trata o resultado dependendo se o campo for o valor mínimo e máximo
                            if (fieldName.Equals("GValidatedPropEditDouble"))
                            {
                                // caso contenha algum caractere inválido - retornar mensagem de erro
                                if (value.ToString() != "")
                                {
                                    // For the edit field, an out-of-range value gets the
                                    // invalid-number message rather than the interval message.
                                    Double valueDouble = 0;
                                    if (!Double.TryParse(value.ToString(), out valueDouble))
                                        return new ValidationResult(false, String.Format(StringTable.DoubleValidationRules_InvalidDouble, fieldName));

                                    if (valueDouble < this.minValue || valueDouble > this.maxValue)
                                        return new ValidationResult(false, String.Format(StringTable.DoubleValidationRules_InvalidDouble, fieldName));
                                }
                            }

                            // retorna um resultado negativo - o valor está fora do padrão
                            else if (result > this.maxValue || result < this.minValue)
                            {
                                // Every other field reports the interval message, formatted with
                                // the field name, min and max.
                                return new ValidationResult(false, String.Format(StringTable.ValidationRules_ValidInterval, fieldName, minValue, maxValue));
                            }
                            break;
                    }
                }
                else
                    return new ValidationResult(false, String.Format(StringTable.DoubleValidationRules_InvalidDouble, fieldName));
            }
            else
            {
                //não desabilita mensagem de erro quando não tem nenhum valor escrito
                return new ValidationResult(false, String.Format(StringTable.DoubleValidationRules_InvalidDouble, fieldName));
            }

            // retorna o resultado positivo da validação
            return new ValidationResult(true, null);
        }
    }
}
