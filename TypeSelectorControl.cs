using System;
using System.Windows.Forms;
using WelreTro.Utils;

/// <summary>
/// Chooses the kind of data to show: the first option is Stock, the second Daily and the third
/// Investing. Each option can be switched off; TypeChanged handlers hear of every new choice.
/// </summary>
public sealed class TypeSelectorControl : UserControl
{
    private readonly RadioButton firstOption;
    private readonly RadioButton secondOption;
    private readonly RadioButton thirdOption;
    private EventHandler<TypeEnum> typeChanged;

    public TypeSelectorControl()
    {
        firstOption = CreateOption(LocalizeHelper.GetText("Дни", "Days"), TypeEnum.Stock);
        secondOption = CreateOption(LocalizeHelper.GetText("Минуты", "Minutes"), TypeEnum.Daily);
        thirdOption = CreateOption(LocalizeHelper.GetText("Сделки", "Trades"), TypeEnum.Investing);
        firstOption.Checked = true;
        FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        panel.Controls.AddRange(new Control[] { firstOption, secondOption, thirdOption });
        Controls.Add(panel);
    }

    private RadioButton CreateOption(string text, TypeEnum type)
    {
        RadioButton option = new RadioButton { Text = text, Tag = type, AutoSize = true };
        option.CheckedChanged += (sender, e) =>
        {
            if (option.Checked)
            {
                typeChanged?.Invoke(this, type);
            }
        };
        return option;
    }

    public void AddTypeChanged(EventHandler<TypeEnum> handler)
    {
        typeChanged += handler;
    }

    public TypeEnum GetSelectedType()
    {
        if (thirdOption.Checked) return TypeEnum.Investing;
        return secondOption.Checked ? TypeEnum.Daily : TypeEnum.Stock;
    }

    public void SetSelectedType(TypeEnum type)
    {
        if (type == TypeEnum.Investing) thirdOption.Checked = true;
        else if (type == TypeEnum.Daily) secondOption.Checked = true;
        else firstOption.Checked = true;
    }

    public void SetFirstOptionEnabled(bool value) => firstOption.Enabled = value;

    public bool GetSecondOptionEnabled() => secondOption.Enabled;

    public void SetSecondOptionEnabled(bool value) => secondOption.Enabled = value;

    public bool GetThirdOptionEnabled() => thirdOption.Enabled;

    public void SetThirdOptionEnabled(bool value) => thirdOption.Enabled = value;
}
