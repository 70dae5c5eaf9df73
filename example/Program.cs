/*
 * Compares four forecasts of six observed values and prints the chosen model number, then each
 * model's score under correlation and under mean squared error.
 */
using System;
using AutoSelection;
using MathNet.Numerics.LinearAlgebra;

// Builds an n-by-1 column matrix from the given values.
static Matrix<double> Column(params double[] values) => Matrix<double>.Build.Dense(values.Length, 1, values);

var actual = Column(10, 12, 11, 14, 15, 13);
int best = new Auto_Selection().auto_comparison(actual,
    Column(10.5, 11.8, 11.6, 13.2, 14.1, 13.9),  // 1 var
    Column(10.1, 12.2, 10.9, 14.3, 14.8, 13.1),  // 2 bpnn
    Column(11.0, 11.0, 12.0, 13.0, 16.0, 12.0),  // 3 svr
    Column(12.0, 12.0, 12.0, 13.0, 13.0, 13.0),  // 4 knn
    out double[] correlation, out int[] corrModels, out double[] mse, out int[] mseModels);

Console.WriteLine($"Best model: {best}");
Console.WriteLine("By correlation (model: value):");
// The score arrays and model-number arrays share an index, so entry i of each describes the same
// model.
for (int i = 0; i < correlation.Length; i++) Console.WriteLine($"  {corrModels[i]}: {correlation[i]:F4}");
Console.WriteLine("By MSE (model: value):");
for (int i = 0; i < mse.Length; i++) Console.WriteLine($"  {mseModels[i]}: {mse[i]:F4}");
