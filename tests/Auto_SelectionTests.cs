/*
 * Checks Auto_Selection against hand-computable cases: ranking by correlation and by MSE,
 * correlation over every cell of a matrix, and the NaN result for a constant forecast.
 */
using AutoSelection;
using MathNet.Numerics.LinearAlgebra;
using Xunit;

public class Auto_SelectionTests
{
    static Matrix<double> Column(params double[] values) => Matrix<double>.Build.Dense(values.Length, 1, values);

    static readonly Matrix<double> Actual = Column(1, 2, 3, 4);

    [Fact]
    public void Ranks_models_by_correlation_and_by_mse()
    {
        int best = new Auto_Selection().auto_comparison(Actual, Column(2, 4, 6, 8), Column(1, 2, 3, 5), Column(4, 3, 2, 1), Column(1, 2, 4, 3),
            out double[] correlation, out int[] corrModels, out double[] mse, out int[] mseModels);

        // Model 1 is twice the actual values, so its correlation is 1 and it wins even though its
        // MSE, (1+4+9+16)/4 = 7.5, is the worst.
        Assert.Equal(1, best);
        Assert.Equal(new[] { 1, 2, 4, 3 }, corrModels);
        Assert.Equal(0.8, correlation[2], 12);
        Assert.Equal(new[] { 2, 4, 3, 1 }, mseModels);
        Assert.Equal(new[] { 0.25, 0.5, 5, 7.5 }, mse);
    }

    [Fact]
    public void Correlation_uses_every_cell()
    {
        var mat1 = Matrix<double>.Build.DenseOfArray(new double[,] { { 1, 2 }, { 3, 4 } });
        // Paired cell by cell, the values are 1,2,3,4 against 1,3,2,4, which gives a correlation
        // of 4/5 = 0.8.
        var mat2 = Matrix<double>.Build.DenseOfArray(new double[,] { { 1, 3 }, { 2, 4 } });

        Assert.Equal(0.8, new Auto_Selection().correlation_fn(mat1, mat2), 12);
    }

    [Fact]
    public void Constant_output_has_nan_correlation_and_ranks_last()
    {
        new Auto_Selection().auto_comparison(Actual, Column(2, 2, 2, 2), Column(1, 2, 3, 5), Column(4, 3, 2, 1), Column(1, 2, 4, 3),
            out double[] correlation, out int[] corrModels, out _, out _);

        // A constant forecast has zero variance, so its correlation is expected to be NaN and
        // model 1 to rank last.
        Assert.Equal(1, corrModels[3]);
        Assert.True(double.IsNaN(correlation[3]));
    }
}
